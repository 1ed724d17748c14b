/*
 * Counts monster-death notifications and, each time MaxCount of them have arrived, raises the
 * owner's HPBase value by AddHP. The counter is reset in Awake and after every reward, and Dispose
 * unregisters the death callback.
 */
using System;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class KillPrizeHPComponentAwakeSystem : AwakeSystem<KillPrizeHPComponent, BaseSkillConfigEntity>
    {
        public override void Awake(KillPrizeHPComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    /// <summary>
    /// [怪物死亡时]每击杀一定数量的怪物，增加一定的基础生命值
    /// </summary>
    public class KillPrizeHPComponent : SkillBaseComponent
    {
        public KillPrizeHPConfigEntity _paraEntity;
        /// <summary>
        /// Deaths counted since the last reward, from 0 up to MaxCount.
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
            this._paraEntity = (KillPrizeHPConfigEntity)_paraEntity;
            leftCount = 0;
            Game.Scene.GetComponent<GlobalAreaComponent>().RegistMonsterDeadAction(AddHP);
        }
        public void AddHP()
        {
            leftCount++;

            // With MaxCount 5, the fifth death rewards and resets, so the sixth starts a new
            // count.
            if(leftCount >= _paraEntity.para.MaxCount)
            {
                leftCount = 0;
                // Reads HPBase, adds AddHP and writes the sum back through Set: 500 with AddHP 20
                // becomes 520. Current HP is not changed here.
                int targetHP = entity.numericCom[NumericType.HPBase];
                targetHP += _paraEntity.para.AddHP;
                entity.numericCom.Set(NumericType.HPBase, targetHP);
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
            // Unregisters AddHP, the method Awake registered, so later deaths no longer count.
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(AddHP);
            _paraEntity.ExpUpdateAction = null;

            base.Dispose();
            battleCom = null;
            entity = null;
        }
    }
}
