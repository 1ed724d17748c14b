/*
 * Adds para.addPercent to a target's DamagePct for para.Duration seconds and takes it back
 * afterwards. The framework's awake and fixed-update hooks forward to the entity. OnInit applies
 * the bonus, sets the expiry and registers with BuffComponent, and FixedUpdate calls OnEnd once
 * Time.time reaches that expiry.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class RandomAddDamageBuffEntityAwakeSystem : AwakeSystem<RandomAddDamageBuffEntity, GameUnit, RandomAddDamageBuffPara>
    {
        public override void Awake(RandomAddDamageBuffEntity self, GameUnit to, RandomAddDamageBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ObjectSystem]
    public class RandomAddDamageBuffEntityFixedUpdateSystem : FixedUpdateSystem<RandomAddDamageBuffEntity>
    {
        public override void FixedUpdate(RandomAddDamageBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class RandomAddDamageBuffEntity : BuffBaseEntity
    {
        public RandomAddDamageBuffPara para;
        public float targetTime;

        public void Awake(GameUnit to, RandomAddDamageBuffPara para)
        {
            ToEntity = to;
            this.para = JsonHelper.Clone(para);
        }

        public override void OnInit()
        {
            base.OnInit();

            // DamagePct is handled as a float throughout, so fractional percentages are added
            // without rounding.
            var damage = ToEntity.numericCom.GetAsFloat(NumericType.DamagePct);
            ToEntity.numericCom.Set(NumericType.DamagePct, damage + para.addPercent);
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
            if (isRunning && ToEntity != null && ComponentHelper.IsEmptyOrDisposed(ToEntity) == false && ToEntity.isDead == false)
            {
                // Removal subtracts the same addPercent and floors the result at zero. A DamagePct
                // of 0.35 returns to 0.1, while 0.1 with an addPercent of 0.25 becomes 0. A dead
                // or disposed target is left unchanged.
                var damage = ToEntity.numericCom.GetAsFloat(NumericType.DamagePct) - para.addPercent;
                damage = damage < 0 ?0 : damage;
                ToEntity.numericCom.Set(NumericType.DamagePct, damage);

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
