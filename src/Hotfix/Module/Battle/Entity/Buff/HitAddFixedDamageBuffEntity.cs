/*
 * This timed buff adds para.Damage to the target's DamageAdd for para.Duration seconds. Awake
 * stores the target and a parameter copy, and OnInit applies the bonus, sets the end time and
 * registers with BuffComponent. Each instance adds and removes only its own amount, so overlapping
 * instances add up.
 */
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ETModel.ObjectSystem]
    public class HitAddFixedDamageBuffEntityAwakeSystem : AwakeSystem<HitAddFixedDamageBuffEntity, GameUnit, HitAddFixedDamageBuffPara>
    {
        public override void Awake(HitAddFixedDamageBuffEntity self, GameUnit to, HitAddFixedDamageBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ETModel.ObjectSystem]
    public class HitAddFixedDamageBuffEntityFixedUpdateSystem : FixedUpdateSystem<HitAddFixedDamageBuffEntity>
    {
        public override void FixedUpdate(HitAddFixedDamageBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class HitAddFixedDamageBuffEntity : BuffBaseEntity
    {
        public HitAddFixedDamageBuffPara para;
        public float targetTime;

        public void Awake(GameUnit to, HitAddFixedDamageBuffPara para)
        {
            this.ToEntity = to;
            this.para = JsonHelper.Clone<HitAddFixedDamageBuffPara>(para);
        }

        public override void OnInit()
        {
            base.OnInit();
            // DamageAdd is read, modified and written back, so bonuses from other sources stay in
            // place.
            int addDamage = ToEntity.numericCom[NumericType.DamageAdd];
            ToEntity.numericCom.Set(NumericType.DamageAdd, addDamage + para.Damage);
            targetTime = Time.time + para.Duration;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id, this);
            isRunning = true;
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (isRunning && Time.time >= targetTime)
            {
                this.OnEnd();
            }
        }

        /// <summary>
        /// The bonus is taken back only while the buff is running and the target exists, is not
        /// disposed and is not dead. The test comes before base.OnEnd, which clears isRunning.
        /// </summary>
        public override void OnEnd()
        {
            if (isRunning && ToEntity != null && !ToEntity.IsEmptyOrDisposed() && !ToEntity.isDead)
            {
                int addDamage = ToEntity.numericCom.GetAsInt(NumericType.DamageAdd);
                ToEntity.numericCom.Set(NumericType.DamageAdd, addDamage - para.Damage);
            }
            base.OnEnd();
        }

        public override void Dispose()
        {
            base.Dispose();
            EndAction = null;
            this.isRunning = false;
            this.para = null;
            this.ToEntity = null;
            targetTime = 0;
        }
    }
}
