/*
 * Adds a flat para.Damage to a target's DamageAdd for para.Duration seconds. OnInit applies the
 * amount on top of the current value, records the expiry and registers the buff with
 * BuffComponent. The fixed-update hook forwards each tick to FixedUpdate, which calls OnEnd once
 * Time.time reaches the expiry.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class RandomFixedDamageBuffEntityAwakeSystem : AwakeSystem<RandomFixedDamageBuffEntity, GameUnit, HitAddPropertyRandomBuffPara>
    {
        public override void Awake(RandomFixedDamageBuffEntity self, GameUnit to, HitAddPropertyRandomBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ObjectSystem]
    public class RandomFixedDamageBuffEntityFixedUpdateSystem : FixedUpdateSystem<RandomFixedDamageBuffEntity>
    {
        public override void FixedUpdate(RandomFixedDamageBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class RandomFixedDamageBuffEntity : BuffBaseEntity
    {
        public HitAddPropertyRandomBuffPara para;
        public float targetTime;

        public void Awake(GameUnit to, HitAddPropertyRandomBuffPara para)
        {
            ToEntity = to;
            this.para = JsonHelper.Clone(para);
        }

        public override void OnInit()
        {
            base.OnInit();

            var damage = ToEntity.numericCom[NumericType.DamageAdd];
            // For example, a DamageAdd of 40 with para.Damage 15 becomes 55 until the expiry.
            ToEntity.numericCom.Set(NumericType.DamageAdd, damage + para.Damage);
            targetTime = Time.time + para.Duration;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id,this);
            isRunning = true;

        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();

            if (isRunning && Time.time >= targetTime)
            {

                OnEnd();
            }
        }

        public override void OnEnd()
        {
            // The flat amount is removed only from a target that is present, undisposed and alive.
            // Unlike the percentage buff there is no floor at zero, so 55 minus 15 returns exactly
            // 40.
            if (isRunning && ToEntity != null && ComponentHelper.IsEmptyOrDisposed(ToEntity) == false && ToEntity.isDead == false)
            {
                var damage = ToEntity.numericCom.GetAsInt(NumericType.DamageAdd);
                ToEntity.numericCom.Set(NumericType.DamageAdd, damage - para.Damage);
            }

            base.OnEnd();
        }

        public override void Dispose()
        {
            base.Dispose();
            EndAction = null;
            isRunning = false;
            para = null;
            ToEntity = null;
            targetTime = 0;
        }
    }
}
