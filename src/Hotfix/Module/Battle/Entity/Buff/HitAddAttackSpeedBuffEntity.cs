/*
 * This stacking buff adds para.AddSpeed to the target's AttackSpeedAdd per stack, up to
 * para.MaxCount stacks. OnInit starts at one stack and registers with BuffComponent. Each later
 * AddRepeatCount call adds a stack while below the cap and always moves the end time para.Duration
 * ahead. When that time passes, OnEnd removes every stack at once.
 */
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ETModel.ObjectSystem]
    public class HitAddAttackSpeedBuffEntityAwakeSystem : AwakeSystem<HitAddAttackSpeedBuffEntity, GameUnit, HitAddAttackSpeedBuffPara>
    {
        public override void Awake(HitAddAttackSpeedBuffEntity self, GameUnit to, HitAddAttackSpeedBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ETModel.ObjectSystem]
    public class HitAddAttackSpeedBuffEntityFixedUpdateSystem : FixedUpdateSystem<HitAddAttackSpeedBuffEntity>
    {
        public override void FixedUpdate(HitAddAttackSpeedBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class HitAddAttackSpeedBuffEntity : BuffBaseEntity
    {
        public HitAddAttackSpeedBuffPara para;
        /// <summary>
        /// This counts the stacks applied and never exceeds para.MaxCount.
        /// </summary>
        public int RepeatCount;
        public float targetTime;

        public void Awake(GameUnit to, HitAddAttackSpeedBuffPara para)
        {
            this.ToEntity = to;
            this.para = JsonHelper.Clone<HitAddAttackSpeedBuffPara>(para);
        }

        public override void OnInit()
        {
            base.OnInit();
            targetTime = 0;
            RepeatCount = 0;
            AddRepeatCount();
            isRunning = true;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id, this);
        }

        /// <summary>
        /// With AddSpeed 10 and MaxCount 3, five calls leave RepeatCount at 3 and speed raised by
        /// 30. The two extra calls only refresh the timer.
        /// </summary>
        public void AddRepeatCount()
        {
            if (RepeatCount < para.MaxCount)
            {
                RepeatCount++;
                var speed = ToEntity.numericCom.GetAsInt(NumericType.AttackSpeedAdd);
                speed += this.para.AddSpeed;
                ToEntity.numericCom.Set(NumericType.AttackSpeedAdd, speed);
                targetTime = Time.time + para.Duration;
            }
            else
            {
                targetTime = Time.time + para.Duration;
            }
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
        /// This subtracts RepeatCount * AddSpeed, exactly the total that was added, and only if the
        /// target is alive and not disposed. It has to run before base.OnEnd clears isRunning.
        /// </summary>
        public override void OnEnd()
        {
            if (isRunning && ToEntity != null && !ToEntity.IsEmptyOrDisposed() && !ToEntity.isDead)
            {
                var speed = ToEntity.numericCom.GetAsInt(NumericType.AttackSpeedAdd);
                speed -= RepeatCount * para.AddSpeed;
                ToEntity.numericCom.Set(NumericType.AttackSpeedAdd, speed);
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
