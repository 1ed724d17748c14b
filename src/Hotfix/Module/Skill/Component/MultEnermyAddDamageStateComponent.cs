/*
 * Gives a hero an attack bonus that grows with the number of targets BattleComponent reports.
 * About every 0.3 seconds, FixedUpdate fetches that target list. When at least MinCount targets
 * are present, it writes AddDamage per target, with the total kept within MaxDamage, into the
 * hero's DamageAdd numeric. Below MinCount, the bonus is taken back out. lastCount and
 * lastAddDamage remember the bonus currently applied, so it can be swapped without disturbing
 * other contributions to DamageAdd. Dispose removes it.
 */
using System;
using ETModel;
namespace ETHotfix
{
    public class MultEnermyAddDamageStateComponent : SkillBaseComponent
    {
        public MultEnermyAddDamageStateConfigEntity _paraEntity;
        public float CheckInterval;
        public float targetTime;
        public int damageInTotal;
        public int lastCount = 0;
        public int lastAddDamage = 0;
        public override BaseSkillConfigEntity paraEntity
        {
            get
            {
                return this._paraEntity;
            }
        }
        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            this._paraEntity = (MultEnermyAddDamageStateConfigEntity)_paraEntity;
            this.CheckInterval = 0.3f;
            // Schedules the first check one interval after awaking rather than immediately.
            this.targetTime = UnityEngine.Time.time + this.CheckInterval;
        }
        public void FixedUpdate()
        {
            // The body runs at most once per CheckInterval, and the next deadline is set before
            // any early return.
            if (UnityEngine.Time.time > targetTime)
            {
                targetTime = UnityEngine.Time.time + CheckInterval;
                if (entity.isDead)
                {
                    if (lastCount > 0)
                    {
                        lastCount = 0;
                        lastAddDamage = 0;
                    }
                    return;
                }
                var attackTargetList = battleCom.HeroCheckPosAllTarget(0);
                if(attackTargetList != null && attackTargetList.Length >= _paraEntity.para.MinCount)
                {
                    // Integer division gives how many targets fit under the cap. For example,
                    // MaxDamage 30 and AddDamage 10 allow 3 targets, so 5 nearby targets still
                    // give realCt 3.
                    var countToMax = _paraEntity.para.MaxDamage / _paraEntity.para.AddDamage;
                    var realCt = countToMax < attackTargetList.Length ? countToMax : attackTargetList.Length;
                    // DamageAdd is only touched when the counted number changes. The old bonus is
                    // subtracted before the new one is added, so DamageAdd 50 holding a bonus of
                    // 20 becomes 50 - 20 + 30 = 60 when the count rises to 3.
                    if(lastCount != realCt)
                    {
                        int baseAttack = entity.numericCom[NumericType.DamageAdd];
                        baseAttack -= lastAddDamage;

                        lastCount = countToMax < realCt ? countToMax : realCt;
                        lastAddDamage = lastCount * _paraEntity.para.AddDamage;

                        baseAttack += lastAddDamage;

                        entity.numericCom.Set(NumericType.DamageAdd, baseAttack);
                    }
                }
                else
                {
                    // Falling below MinCount subtracts exactly the bonus this skill added and
                    // resets the bookkeeping.
                    if(lastCount > 0)
                    {
                        int baseAttack = entity.numericCom[NumericType.DamageAdd];
                        baseAttack -= lastAddDamage;
                        lastCount = 0;
                        lastAddDamage = 0;                        

                        entity.numericCom.Set(NumericType.DamageAdd, baseAttack);
                    }
                }
            }
        }
        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            this._paraEntity.ExpUpdateAction = updateAction;
        }
        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(new Action(paraEntity.AddExperience));
            _paraEntity.ExpUpdateAction = null;
            base.Dispose();
            // The applied bonus is removed only while the hero is alive.
            if (lastCount > 0 && !entity.isDead)
            {
                entity.numericCom.Set(NumericType.DamageAdd, entity.numericCom[NumericType.DamageAdd] - lastAddDamage);
                lastCount = 0;
                lastAddDamage = 0;
            }
            this.battleCom = null;
            this.entity = null;
        }
    }
}
