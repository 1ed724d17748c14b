/*
 * Puts a target into the isWudi state for para.Duration seconds. The ObjectSystem-tagged classes
 * route the framework's awake and fixed-update calls to the entity's own Awake and FixedUpdate.
 * OnInit sets the flag, records the expiry and registers the buff with BuffComponent. Each fixed
 * tick compares Time.time with the expiry and calls OnEnd, which clears the flag unless the target
 * is missing, disposed or dead.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitWudiBuffEntityAwakeSystem : AwakeSystem<HitWudiBuffEntity, GameUnit, HitWudiBuffPara>
    {
        public override void Awake(HitWudiBuffEntity self, GameUnit to, HitWudiBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ObjectSystem]
    public class HitWudiBuffEntityFixedUpdateSystem : FixedUpdateSystem<HitWudiBuffEntity>
    {
        public override void FixedUpdate(HitWudiBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class HitWudiBuffEntity : BuffBaseEntity
    {
        public HitWudiBuffPara para;
        public float targetTime;

        public void Awake(GameUnit to, HitWudiBuffPara para)
        {
            ToEntity = to;
            this.para = JsonHelper.Clone(para);
        }

        public override void OnInit()
        {
            base.OnInit();
            ToEntity.isWudi = true;
            targetTime = Time.time + para.Duration;
            isRunning = true;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id, this);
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
            // A dead or disposed target keeps its isWudi value, and base.OnEnd still runs.
            if (isRunning && ToEntity != null && ComponentHelper.IsEmptyOrDisposed(ToEntity) == false && ToEntity.isDead == false)
            {
                ToEntity.isWudi = false;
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
