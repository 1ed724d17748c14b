/*
 * Lowers a target's AttackSpeedRatioBase by para.SpeedRatio for para.Duration seconds. The
 * ObjectSystem hooks pass the creation arguments to Awake and forward each fixed tick. OnInit
 * applies the reduction, sets the expiry and registers with BuffComponent. OnEnd adds the same
 * amount back when the target is still alive and undisposed.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class SubAttackSpeedBuffEntityAwakeSystem : AwakeSystem<SubAttackSpeedBuffEntity, GameUnit, SubAttackSpeedBuffPara>
    {
        public override void Awake(SubAttackSpeedBuffEntity self, GameUnit to, SubAttackSpeedBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ObjectSystem]
    public class SubAttackSpeedBuffEntityFixedUpdateSystem : FixedUpdateSystem<SubAttackSpeedBuffEntity>
    {
        public override void FixedUpdate(SubAttackSpeedBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class SubAttackSpeedBuffEntity : BuffBaseEntity
    {
        public SubAttackSpeedBuffPara para;
        public float targetTime;
        public int subResult;

        public void Awake(GameUnit to, SubAttackSpeedBuffPara para)
        {
            ToEntity = to;
            this.para = JsonHelper.Clone(para);
        }

        public override void OnInit()
        {
            base.OnInit();
            var speedRatio = ToEntity.numericCom.GetAsInt(NumericType.AttackSpeedRatioBase);
            // For example, a ratio of 100 with SpeedRatio 30 drops to 70 and returns to 100 at
            // expiry. The value is changed relative to its current reading, so other changes made
            // in the meantime are kept.
            speedRatio -= para.SpeedRatio;
            ToEntity.numericCom.Set(NumericType.AttackSpeedRatioBase, speedRatio);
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
            // base.OnEnd runs even if the restore is skipped.
            if (isRunning && ToEntity != null && ComponentHelper.IsEmptyOrDisposed(ToEntity) == false && ToEntity.isDead == false)
            {
                var speedRatio = ToEntity.numericCom.GetAsInt(NumericType.AttackSpeedRatioBase);
                speedRatio += para.SpeedRatio;
                ToEntity.numericCom.Set(NumericType.AttackSpeedRatioBase, speedRatio);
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
