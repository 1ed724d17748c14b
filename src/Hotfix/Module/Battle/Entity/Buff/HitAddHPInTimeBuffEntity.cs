/*
 * This heal-over-time buff adds IntervalHP to the target's HPBase every Interval seconds from
 * FixedUpdate until TotalHP has been given. The last tick pays only the remainder, then the buff
 * ends. OnInit derives these amounts from the parameters and registers with BuffComponent. OnEnd
 * does nothing of its own and takes no HP back.
 */
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ETModel.ObjectSystem]
    public class HitAddHPInTimeBuffEntityAwakeSystem : AwakeSystem<HitAddHPInTimeBuffEntity, GameUnit, HitAddHPInTimeBuffPara>
    {
        public override void Awake(HitAddHPInTimeBuffEntity self, GameUnit to, HitAddHPInTimeBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ETModel.ObjectSystem]
    public class HitAddHPInTimeBuffEntityFixedUpdateSystem : FixedUpdateSystem<HitAddHPInTimeBuffEntity>
    {
        public override void FixedUpdate(HitAddHPInTimeBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class HitAddHPInTimeBuffEntity : BuffBaseEntity
    {
        public HitAddHPInTimeBuffPara para;
        public float targetTime;
        public int TotalHP;
        public int HasAddHP;
        public float Interval;
        public int IntervalHP;

        public void Awake(GameUnit to, HitAddHPInTimeBuffPara para)
        {
            this.ToEntity = to;
            this.para = JsonHelper.Clone<HitAddHPInTimeBuffPara>(para);
        }

        public override void OnInit()
        {
            base.OnInit();
            HasAddHP = 0;
            TotalHP = para.AddHp * para.SecondCount;
            // IntervalFloat is in milliseconds and AddHp is per second. With AddHp 20, SecondCount
            // 5 and IntervalFloat 500, TotalHP is 100, Interval is 0.5 and IntervalHP is 10; the
            // cast drops any fraction.
            Interval = para.IntervalFloat / 1000f;
            IntervalHP = (int)(para.AddHp * Interval);
            targetTime = Time.time + Interval;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id, this);
            isRunning = true;
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (isRunning && Time.time >= targetTime)
            {
                // In that example, nine ticks add 90. On the tenth, LeftHP is 10, which is not
                // above IntervalHP, so the last 10 is added and the buff ends after 5 seconds.
                var LeftHP = TotalHP - HasAddHP;
                //差值小于等于一次加的HP则结算回血
                if (LeftHP <= IntervalHP)
                {
                    if (LeftHP > 0)
                    {
                        var currentHP = ToEntity.numericCom.GetAsInt(NumericType.HP);
                        ToEntity.numericCom.Set(NumericType.HPBase, currentHP + LeftHP);
                    }
                    this.OnEnd();
                }
                else
                {
                    HasAddHP += IntervalHP;
                    var currentHP = ToEntity.numericCom.GetAsInt(NumericType.HP);
                    ToEntity.numericCom.Set(NumericType.HPBase, currentHP + IntervalHP);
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
            this.isRunning = false;
            this.para = null;
            this.ToEntity = null;
            targetTime = 0;
        }
    }
}
