/*
 * Counts monster-death notifications and, every MaxCount of them, adds a random amount between Min
 * and Max to the owner's maximum HP through entity.AddMaxHP. Awake registers the callback, and
 * Dispose unregisters it.
 */
using System;
using System.Linq;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class KillPrizeMaxHPComponentAwakeSystem : AwakeSystem<KillPrizeMaxHPComponent, BaseSkillConfigEntity>
    {
        public override void Awake(KillPrizeMaxHPComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }

    /// <summary>
    /// [怪物死亡时]：每击杀一定数量的怪物，随机添加一定的生命上限
    /// </summary>
    public class KillPrizeMaxHPComponent : SkillBaseComponent
    {
        public KillPrizeMaxHPConfigEntity _paraEntity;
        /// <summary>
        /// Deaths since the last reward. Awake does not set it, so it starts from the field's
        /// current value, which is zero on a new object.
        /// </summary>
        public int leftCount;

        public override BaseSkillConfigEntity paraEntity
        {
            get
            {
                return _paraEntity;
            }
        }
        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            this._paraEntity = (KillPrizeMaxHPConfigEntity)_paraEntity;
            Game.Scene.GetComponent<GlobalAreaComponent>().RegistMonsterDeadAction(AddRandomMaxHP);
        }
        public void AddRandomMaxHP()
        {
            leftCount++;
            // With MaxCount 3, the third death rewards and resets the count to 0.
            if (leftCount >= _paraEntity.para.MaxCount)
            {
                leftCount = 0;
                // Max + 1 is the upper bound passed: Min 10 and Max 30 call RandomNumber(10, 31).
                int addHP = RandomHelper.RandomNumber(_paraEntity.para.Min , _paraEntity.para.Max + 1);
                entity.AddMaxHP(addHP);
                Execute();
            }
        }
        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            _paraEntity.ExpUpdateAction = updateAction;
        }
        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(AddRandomMaxHP);
            _paraEntity.ExpUpdateAction = null;

            base.Dispose();
            battleCom = null;
            entity = null;
        }
    }
}
