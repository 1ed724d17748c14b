/*
 * Counts attacks down on para.LeftCount. When the count reaches zero or below, it resets to
 * MaxAttackCount, writes the current HP plus para.AddHP into HPBase and calls Execute. The counter
 * lives on the config para, so it persists across attacks.
 */
using ETModel;
using System;
using UnityEngine;


namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddCountHPComponentAwakeSystem : AwakeSystem<HitAddCountHPComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitAddCountHPComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }

    public class HitAddCountHPComponent : SkillBaseComponent
    {
        public HitAddCountHPConfigEntity _paraEntity;


        public override BaseSkillConfigEntity paraEntity => _paraEntity;
        
        
        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            this._paraEntity = (HitAddCountHPConfigEntity)_paraEntity;
            attackCom.AttackAction += this.CalCount;
        }

        /// <summary>
        /// 攻击计数
        /// </summary>
        public void CalCount()
        {
            // For example, with MaxAttackCount 3 and LeftCount 3, the third attack triggers and
            // refills LeftCount to 3.
            _paraEntity.para.LeftCount--;

            if (_paraEntity.para.LeftCount <= 0)
            {
                _paraEntity.para.LeftCount = _paraEntity.para.MaxAttackCount;

                // For example, HP 500 and AddHP 20 set HPBase to 520. The value is derived from
                // HP, not from the old HPBase.
                var baseHP = entity.numericCom.GetAsInt(NumericType.HP);

                baseHP += _paraEntity.para.AddHP;

                entity.numericCom.Set(NumericType.HPBase, baseHP);

                this.Execute();
            }
        }

        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            this._paraEntity.ExpUpdateAction = updateAction;
        }

        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(paraEntity.AddExperience);
            this._paraEntity.ExpUpdateAction = null;
            // Unsubscribes CalCount before base.Dispose and before attackCom is nulled.
            this.attackCom.AttackAction -= this.CalCount;
            base.Dispose();
            entity = null;
            attackCom = null;
        }
    }
}
