/*
 * A timed buff that raises a target's HitDizzyLayer count by one for para.Duration seconds. Awake
 * stores the target and parameters. OnInit reads HitDizzyLayer, writes the value plus one to
 * HitDizzyLayerBase, sets the expiry and registers with the scene's BuffComponent. FixedUpdate
 * polls the clock and calls OnEnd once the expiry passes, which writes the count minus one back if
 * the target is still alive and undisposed.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    public class HitDizzyBuffEntity : BuffBaseEntity
    {
        public HitDizzyBuffPara para;
        public float targetTime;

        public void Awake(GameUnit to, HitDizzyBuffPara para)
        {
            ToEntity = to;
            this.para = JsonHelper.Clone(para);
        }

        public override void OnInit()
        {
            base.OnInit();
            var dizzyLayer = ToEntity.numericCom.GetAsInt(NumericType.HitDizzyLayer);
            dizzyLayer = dizzyLayer + 1;
            ToEntity.numericCom.Set(NumericType.HitDizzyLayerBase, dizzyLayer);
            // The expiry is in Time.time seconds: at 12.0 with Duration 3, the buff ends on the
            // first tick at or after 15.0.
            targetTime = Time.time + para.Duration;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id, this);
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
                var dizzyLayer = ToEntity.numericCom.GetAsInt(NumericType.HitDizzyLayer);
                dizzyLayer = dizzyLayer - 1;
                ToEntity.numericCom.Set(NumericType.HitDizzyLayerBase, dizzyLayer);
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
