/*
 * Turns a percentage of the hero's current HP into flat DamageAdd, rechecked from FixedUpdate once
 * per CheckInterval (1 second). lastCalculateDamage holds this skill's current contribution. A
 * recalculation first subtracts it and then adds the new value, leaving other DamageAdd sources
 * intact. No attack event is used.
 */
using ETModel;
using UnityEngine;


namespace ETHotfix
{
    [ObjectSystem]
    public class HPChangeToDamageComponentAwakeSystem : AwakeSystem<HPChangeToDamageComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HPChangeToDamageComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }

    [ObjectSystem]
    public class HPChangeToDamageComponentFixedUpdateSystem : FixedUpdateSystem<HPChangeToDamageComponent>
    {
        public override void FixedUpdate(HPChangeToDamageComponent self)
        {
            self.FixedUpdate();
        }
    }

    public class HPChangeToDamageComponent : SkillBaseComponent
    {
        public HPChangeToDamageConfigEntity _paraEntity;
        

        public override BaseSkillConfigEntity paraEntity => _paraEntity;

        public float CheckInterval;

        public float targetTime;

        /// <summary>
        /// Last HP seen and the DamageAdd amount this skill currently contributes.
        /// </summary>
        public int lastCalculateHP = 0;
        public int lastCalculateDamage = 0;

        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            this._paraEntity = (HPChangeToDamageConfigEntity)_paraEntity;
            CheckInterval = 1;
            // The first check happens one interval after Awake.
            targetTime = Time.time + CheckInterval;
        }

        public void FixedUpdate()
        {
            if (Time.time > targetTime)
            {
                targetTime = Time.time + CheckInterval;
                if (entity.isDead)
                {
                    // While the hero is dead, the trackers are zeroed (if a contribution exists)
                    // without touching DamageAdd.
                    if (lastCalculateDamage > 0)
                    {
                        lastCalculateDamage = 0;
                        lastCalculateHP = 0;
                    }
                    return;
                }
                // Recalculates only when HP differs from the last value seen, so unchanged HP
                // costs nothing.
                if (lastCalculateHP != entity.numericCom.GetAsInt(NumericType.HP))
                {

                    lastCalculateHP = entity.numericCom.GetAsInt(NumericType.HP);

                    int damage = entity.numericCom.GetAsInt(NumericType.DamageAdd);

                    damage -= lastCalculateDamage;

                    // Integer division truncates. For example, Percent 10 and HP 1234 give 123. If
                    // HP then drops to 1000, DamageAdd loses 123 and gains 100, and
                    // lastCalculateDamage becomes 100.
                    int baseDamage = (_paraEntity.para.Percent * lastCalculateHP) / 100;

                    damage += baseDamage;

                    lastCalculateDamage = baseDamage;

                    entity.numericCom.Set(NumericType.DamageAdd, damage);

                }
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
            base.Dispose();
            // Removes this skill's contribution from DamageAdd only if one exists and the hero is
            // alive.
            if (lastCalculateDamage > 0 && !entity.isDead)
            {
                entity.numericCom.Set(NumericType.DamageAdd, entity.numericCom.GetAsInt(NumericType.DamageAdd) - lastCalculateDamage);
                lastCalculateDamage = 0;
                lastCalculateHP = 0;
            }
            battleCom = null;
            entity = null;
        }
    }
}
