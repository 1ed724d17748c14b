/*
 * Raises a target's CriticalHitPercentAdd by para.CriticalPercent for a fixed duration. Creation
 * goes through the ObjectSystem awake hook, which passes in the target and parameters. OnInit
 * records the expiry, flags the buff as running, adds the bonus and registers it with
 * BuffComponent. The fixed-update hook drives the expiry check, and OnEnd takes the bonus back off
 * a target that is still alive.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class RandomCriticalPercentBuffEntityAwakeSystem : AwakeSystem<RandomCriticalPercentBuffEntity, GameUnit, HitAddPropertyRandomBuffPara>
    {
        public override void Awake(RandomCriticalPercentBuffEntity self, GameUnit to, HitAddPropertyRandomBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ObjectSystem]
    public class RandomCriticalPercentBuffEntityFixedUpdateSystem : FixedUpdateSystem<RandomCriticalPercentBuffEntity>
    {
        public override void FixedUpdate(RandomCriticalPercentBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class RandomCriticalPercentBuffEntity : BuffBaseEntity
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
            targetTime = 0;
            // The zero is overwritten at once; the expiry is Time.time plus Duration seconds.
            targetTime = Time.time + para.Duration;
            isRunning = true;
            var add = ToEntity.numericCom[NumericType.CriticalHitPercentAdd];
            add += para.CriticalPercent;
            ToEntity.numericCom.Set(NumericType.CriticalHitPercentAdd, add);
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id,this);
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
                // Only para.CriticalPercent is subtracted, so other additions to the same value
                // remain: 10 plus a 15 bonus is 25, and removal brings it back to 10.
                var add = ToEntity.numericCom.GetAsInt(NumericType.CriticalHitPercentAdd);
                add -= para.CriticalPercent;
                ToEntity.numericCom.Set(NumericType.CriticalHitPercentAdd, add);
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
