/*
 * Raises a target's AttackSpeedAdd by para.AttackSpeed for a limited time. OnInit clears
 * targetTime and calls AddAttackSpeed, which applies the bonus and sets the expiry. The buff is
 * then marked running and registered with BuffComponent. Each fixed tick checks the expiry, and
 * OnEnd subtracts para.AttackSpeed again while the target is alive and undisposed.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class RandomAttackSpeedBuffEntityAwakeSystem : AwakeSystem<RandomAttackSpeedBuffEntity, GameUnit, HitAddPropertyRandomBuffPara>
    {
        public override void Awake(RandomAttackSpeedBuffEntity self, GameUnit to, HitAddPropertyRandomBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ObjectSystem]
    public class RandomAttackSpeedBuffEntityFixedUpdateSystem : FixedUpdateSystem<RandomAttackSpeedBuffEntity>
    {
        public override void FixedUpdate(RandomAttackSpeedBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class RandomAttackSpeedBuffEntity : BuffBaseEntity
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
            AddAttackSpeed();
            isRunning = true;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id,this);
        }

        /// <summary>
        /// Each call adds para.AttackSpeed once more and moves the expiry to Time.time plus
        /// Duration. A second call at 8.0 with Duration 5 therefore sets the end to 13.0.
        /// </summary>
        public void AddAttackSpeed()
        {
            var add = ToEntity.numericCom.GetAsInt(NumericType.AttackSpeedAdd);
            add += para.AttackSpeed;
            ToEntity.numericCom.Set(NumericType.AttackSpeedAdd, add);
            targetTime = Time.time + para.Duration;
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
            // Base OnEnd runs even when the restore is skipped for a dead, disposed or missing
            // target.
            if (isRunning && ToEntity != null && ComponentHelper.IsEmptyOrDisposed(ToEntity) == false && ToEntity.isDead == false)
            {
                var add = ToEntity.numericCom.GetAsInt(NumericType.AttackSpeedAdd);
                add -= para.AttackSpeed;
                ToEntity.numericCom.Set(NumericType.AttackSpeedAdd, add);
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
