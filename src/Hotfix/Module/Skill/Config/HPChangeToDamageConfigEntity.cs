/*
 * Holds the HP-to-damage skill's per-level parameters. Awake loads one HPChangeToDamagePara per
 * level for the config id, and LevelUp, hooked to LevelUpAction, selects the current level's entry
 * into para and basePara. GetSkillDesc fills placeholder 0 of config.Desc with Percent.
 */
using ETModel;
using MongoDB.Bson.Serialization.Attributes;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class HPChangeToDamageConfigEntityAwakeSystem:AwakeSystem<HPChangeToDamageConfigEntity,int>
    {
        public override void Awake(HPChangeToDamageConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    /// <summary>
    /// 生命转伤害技能
    /// </summary>
    public class HPChangeToDamageConfigEntity:BaseSkillConfigEntity
    {
        public HPChangeToDamagePara para;
        public HPChangeToDamagePara[] paraArr;
        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HPChangeToDamagePara>(config.Id);
            // Level is 1 after base.Awake, so this selects paraArr[0].
            LevelUp(level);
            LevelCount = paraArr.Length;
        }

        public void LevelUp(int level)
        {
            para = paraArr[level-1];
            basePara = para;
        }
      
        public override void Dispose()
        {
            base.Dispose();
            para = null;
            paraArr = null;
        }

        public override string GetSkillDesc()
        {
            return string.Format(config.Desc, para.Percent);
        }
    }
}
