/*
 * Each non-critical attack adds para.CriticalPercent and para.CriticalDamage to the hero's
 * CriticalHitPercentAdd and CriticalHitDamageAdd. A critical attack subtracts everything added
 * since the last reset. AddPercentAll and AddDamageAll hold the running totals, so only this
 * skill's contribution is removed and other sources stay intact. Dispose unsubscribes and, if the
 * hero is alive, runs the critical path once to withdraw outstanding bonuses.
 */
using ETModel;
using UnityEngine;


namespace ETHotfix
{
    [ObjectSystem]
    public class CheckCriticalPercentComponentAwakeSystem : AwakeSystem<CheckCriticalPercentComponent, BaseSkillConfigEntity>
    {
        public override void Awake(CheckCriticalPercentComponent self, BaseSkillConfigEntity paraEntity)
        {
            self.Awake(paraEntity);
        }
    }

    public class CheckCriticalPercentComponent : SkillBaseComponent
    {
        public CheckCriticalPercentConfigEntity _paraEntity;
        


        public override BaseSkillConfigEntity paraEntity => _paraEntity;

        /// <summary>
        /// Running totals of what this skill has added since the last critical hit. They start at
        /// 0.
        /// </summary>
        private int AddPercentAll = 0;
        private int AddDamageAll = 0;

        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            AddPercentAll = 0;
            AddDamageAll = 0;
            this._paraEntity = (CheckCriticalPercentConfigEntity)_paraEntity;
            attackCom.CriticalAttackAction += this.CheckCriticalBuff;
        }


        public void CheckCriticalBuff(bool isCritical)
        {
            // For example, with CriticalPercent 5, three non-critical hits add 15 and leave
            // AddPercentAll at 15. The next critical hit subtracts 15 and zeroes the total.
            if (isCritical)
            {
                var criticalPercent = entity.numericCom[NumericType.CriticalHitPercentAdd];
                criticalPercent -= AddPercentAll;
                entity.numericCom.Set(NumericType.CriticalHitPercentAdd, criticalPercent);
                AddPercentAll = 0;

                var criticalDamage = entity.numericCom[NumericType.CriticalHitDamageAdd];
                criticalDamage -= AddDamageAll;
                entity.numericCom.Set(NumericType.CriticalHitDamageAdd, criticalDamage);
                AddDamageAll = 0;
            }
            else
            {
                var criticalPercent = entity.numericCom[NumericType.CriticalHitPercentAdd];

                AddPercentAll += _paraEntity.para.CriticalPercent;
                criticalPercent += _paraEntity.para.CriticalPercent;
                
                entity.numericCom.Set(NumericType.CriticalHitPercentAdd,criticalPercent);


                var criticalDamage = entity.numericCom[NumericType.CriticalHitDamageAdd];
                AddDamageAll += _paraEntity.para.CriticalDamage;
                criticalDamage += _paraEntity.para.CriticalDamage;

                entity.numericCom.Set(NumericType.CriticalHitDamageAdd, criticalDamage);
                // Execute runs only on the non-critical path.
                this.Execute();
            }
        }
      

        public override void EnableSkillExpBar(System.Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            this._paraEntity.ExpUpdateAction = updateAction;
        }

        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(paraEntity.AddExperience);
            this._paraEntity.ExpUpdateAction = null;
            this.attackCom.CriticalAttackAction -= this.CheckCriticalBuff;
            // Bonuses are withdrawn only while the hero is alive. The totals are zeroed afterwards
            // either way.
            if (!entity.isDead)
            {
                CheckCriticalBuff(true);
            }
            base.Dispose();
            entity = null;
            attackCom = null;
            AddPercentAll = 0;
            AddDamageAll = 0;
        }
    }

}
