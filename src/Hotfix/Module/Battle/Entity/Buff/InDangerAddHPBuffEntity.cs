/*
 * Heals a target in fixed steps over a set duration. OnInit works out the total heal, the step
 * interval and the HP per step. Each fixed tick that reaches targetTime either adds one step and
 * schedules the next, or, once the remainder fits in one step, adds what is left and ends the
 * buff. HasAddHP tracks progress, so the last step tops the total up to exactly TotalHP.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class InDangerAddHPBuffEntityAwakeSystem : AwakeSystem<InDangerAddHPBuffEntity, GameUnit, InDangerAddHPInTimeBuffPara>
    {
        public override void Awake(InDangerAddHPBuffEntity self, GameUnit to, InDangerAddHPInTimeBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ObjectSystem]
    public class InDangerAddHPBuffEntityFixedUpdateSystem : FixedUpdateSystem<InDangerAddHPBuffEntity>
    {
        public override void FixedUpdate(InDangerAddHPBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class InDangerAddHPBuffEntity : BuffBaseEntity
    {
        public InDangerAddHPInTimeBuffPara para;
        public float targetTime;
        public int TotalHP;
        public int HasAddHP;
        public float Interval;
        public int IntervalHP;

        public void Awake(GameUnit to, InDangerAddHPInTimeBuffPara para)
        {
            ToEntity = to;
            this.para = JsonHelper.Clone(para);
        }

        public override void OnInit()
        {
            base.OnInit();

            HasAddHP = 0;
            // For example, AddHP 50, Duration 3 and IntervalFloat 500 give TotalHP 150, an
            // Interval of 0.5 seconds and IntervalHP 25. The first heal lands half a second after
            // OnInit, not at once.
            TotalHP = para.AddHP * para.Duration;

            Interval = para.IntervalFloat / 1000f;
            IntervalHP = (int)(para.AddHP * Interval);
            targetTime = Time.time + Interval;

            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id, this);
            isRunning = true;
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();

            if (isRunning && Time.time >= targetTime)
            {
                var remain = TotalHP - HasAddHP;

                // On the final step, 25 left with IntervalHP 25 adds those 25 and ends the buff. A
                // TotalHP of zero or less ends it on the first step without changing HP.
                if (remain <= IntervalHP)
                {
                    if (remain > 0)
                    {
                        var oldHP = ToEntity.numericCom.GetAsInt(NumericType.HP);
                        ToEntity.numericCom.Set(NumericType.HPBase, oldHP + remain);
                    }

                    OnEnd();
                }
                else
                {
                    HasAddHP += IntervalHP;
                    var oldHP = ToEntity.numericCom.GetAsInt(NumericType.HP);
                    ToEntity.numericCom.Set(NumericType.HPBase, oldHP + IntervalHP);

                    targetTime = Time.time + Interval;
                }
            }
        }

        public override void OnEnd()
        {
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
