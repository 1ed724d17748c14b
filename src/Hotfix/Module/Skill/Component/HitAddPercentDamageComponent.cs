/*
 * Adds a hit worth a share of the target's max HP to the current attack target, limited by a
 * cooldown. HitAddDamage runs on every AttackAction. When not cooling down and the target is
 * alive, it deals the bonus, sets isCD and records a deadline. FixedUpdate runs each fixed step
 * through the fixed-update system and clears isCD once Time.time reaches that deadline.
 */
using System;
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddPercentDamageComponentAwakeSystem : AwakeSystem<HitAddPercentDamageComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitAddPercentDamageComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    [ObjectSystem]
    public class HitAddPercentDamageComponentFixedUpdateSystem : FixedUpdateSystem<HitAddPercentDamageComponent>
    {
        public override void FixedUpdate(HitAddPercentDamageComponent self)
        {
            self.FixedUpdate();
        }
    }
    /// <summary>
    /// [主动攻击时]：主动技能每5秒，附带对目标90%的生命值的伤害。
    /// </summary>
    public class HitAddPercentDamageComponent : SkillBaseComponent
    {
        public HitAddPercentDamageConfigEntity _paraEntity;
        public bool isCD;
        public float targetTime;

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
            this._paraEntity = (HitAddPercentDamageConfigEntity)_paraEntity;
            attackCom.AttackAction += HitAddDamage;
        }
        public void FixedUpdate()
        {
            // The cooldown is polled rather than scheduled, so it ends on the first fixed step at
            // or after targetTime.
            if(isCD && Time.time >= targetTime)
            {
                isCD = false;
            }
        }

        public void HitAddDamage()
        {
            if (isCD)
            {
                return;
            }
            // The null test comes first so the later checks never read a missing target; an
            // invalid target leaves the cooldown untouched.
            if(attackCom.AttackTarget == null ||
                ComponentHelper.IsEmptyOrDisposed(attackCom.AttackTarget) ||
                attackCom.AttackTarget.isDead)
            {
                return;
            }
            // Multiplying before dividing keeps integer precision: MaxHP 1000 and Damage 90 give
            // 90000 / 100 = 900.
            int bonus = attackCom.AttackTarget.numericCom[NumericType.MaxHP] * _paraEntity.para.Damage/100;
            // MinDamage acts as a floor: MaxHP 10 and Damage 90 give 9, which is raised to a
            // MinDamage of 50.
            bonus = bonus < _paraEntity.para.MinDamage? _paraEntity.para.MinDamage: bonus ;
            attackCom.AttackTarget.TakeDamage(bonus, false);
            isCD = true;
            // At Time.time 12.0 with CD 5, the next bonus can land at 17.0 or later.
            targetTime = Time.time + _paraEntity.para.CD;
            Execute();
        }
        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            _paraEntity.ExpUpdateAction = updateAction;
        }

        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(paraEntity.AddExperience);
            _paraEntity.ExpUpdateAction = null;
            // Detached before attackCom is set to null, because the -= reaches the event through
            // attackCom.
            attackCom.AttackAction -= HitAddDamage;

            base.Dispose();
            battleCom = null;
            entity = null;
            attackCom = null;
        }
    }
}
