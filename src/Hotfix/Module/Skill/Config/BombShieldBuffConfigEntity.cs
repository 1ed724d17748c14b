/*
 * Holds the shield skill's per-level parameters. Awake loads one BombShieldBuffPara per level for
 * the config id, and LevelUp, hooked to LevelUpAction, selects the current level's entry into para
 * and basePara. GetSkillDesc fills config.Desc placeholders 0 to 3 with ShieldDefence, Duration,
 * Damage and CD.
 */
using ETModel;
using MongoDB.Bson.Serialization.Attributes;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class BombShieldBuffConfigEntityAwakeSystem:AwakeSystem<BombShieldBuffConfigEntity,int>
    {
        public override void Awake(BombShieldBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    /// <summary>
    /// 爆炸类技能
    /// 增加护盾类技能
    /// </summary>
    public class BombShieldBuffConfigEntity:BaseSkillConfigEntity
    {
        public BombShieldBuffPara para;
        public BombShieldBuffPara[] paraArr;
        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<BombShieldBuffPara>(config.Id);
            // Level is 1 after base.Awake, so this selects paraArr[0].
            LevelUp(level);
            LevelCount = paraArr.Length;
        }

        public void LevelUp(int level)
        {
            para = paraArr[level - 1];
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
            return string.Format(config.Desc, para.ShieldDefence, para.Duration, para.Damage,para.CD);
        }
    }
}
