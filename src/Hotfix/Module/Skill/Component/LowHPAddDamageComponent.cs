/*
 * Raises attack damage against targets whose health is under a configured percentage. Awake
 * installs Recalculate as the attack component's RecalculateDamage function, which takes the raw
 * damage and the target and returns the damage to use. Dispose clears that function.
 */
using System;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class LowHPAddDamageComponentAwakeSystem : AwakeSystem<LowHPAddDamageComponent, BaseSkillConfigEntity>
    {
        public override void Awake(LowHPAddDamageComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    /// <summary>
    /// [主动攻击时]：当目标生命值低于一定百分比时，对其造成的伤害提高
    /// </summary>
    public class LowHPAddDamageComponent : SkillBaseComponent
    {
        public LowHPAddDamageConfigEntity _paraEntity;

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
            this._paraEntity = (LowHPAddDamageConfigEntity)_paraEntity;
            // Plain assignment, not +=: this replaces any function already installed there.
            attackCom.RecalculateDamage = Recalculate;
        }
        /// <summary>
        /// 原始伤害重算
        /// </summary>
        /// <param name="damage"></param>
        /// <param name="target"></param>
        public int Recalculate(int damage,GameUnit target)
        {
            int curHP = target.numericCom.GetAsInt(NumericType.HP);
            int maxHP = target.numericCom.GetAsInt(NumericType.MaxHP);
            // Integer percent compared strictly with LowHPLine: 250 of 1000 HP is 25, which is
            // below a line of 30.
            if (curHP * 100 / maxHP < _paraEntity.para.LowHPLine)
            {
                // Damage 200 with AddDamagePercent 50 becomes 200 * 150 / 100 = 300; the division
                // truncates, so 33 becomes 49.
                damage = damage * (100 + _paraEntity.para.AddDamagePercent) / 100;
                // Execute runs only for boosted hits; otherwise the damage passes through
                // unchanged.
                Execute();
            }
            return damage;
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

            attackCom.RecalculateDamage = null;

            base.Dispose();
            battleCom = null;
            entity = null;
            attackCom = null;
        }
    }
}
