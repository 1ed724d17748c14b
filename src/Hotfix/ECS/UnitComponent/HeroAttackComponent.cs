/*
 * Drives the hero's basic attack on the fixed-update tick. Awake reads the configured attack rate
 * and subscribes Dead to the death event. Each tick, FixedUpdate reselects a target, waits out any
 * attack block and the cooldown, then deals damage. Damage comes from CalculateDamage, which rolls
 * crits, and the RecalculateDamage hook may replace it before TakeDamage. After each hit the
 * cooldown is recomputed from the live AttackSpeed numeric, and the AttackAction and
 * CriticalAttackAction callbacks fire. EnableAttack switches the loop on and off.
 */
using ETModel;
using FairyGUI;
using System;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class HeroAttackComponentAwakeSystem : AwakeSystem<HeroAttackComponent>
    {
        public override void Awake(HeroAttackComponent self)
        {
            self.Awake();
        }
    }

    [ObjectSystem]
    public class HeroAttackComponentFixedUpdateSystem : FixedUpdateSystem<HeroAttackComponent>
    {
        public override void FixedUpdate(HeroAttackComponent self)
        {
            self.FixedUpdate();
        }
    }

    //平A相关
    public class HeroAttackComponent : SkillBaseComponent
    {
        public ETModel.NumericComponent numerCom;

        public GameUnit AttackTarget;  //攻击目标

        public float attackCountPerSecond;  //攻击速度(1秒多少次)
        public float attackSpeed;       //攻击速度(1次多少秒)
        public float leftSecond;            //倒计时
        public bool isEnableAttack;       //开启攻击
        public bool isKickYun;            //解锁控制状态标记(一般获得攻击优先权)

        public Action AttackAction;
        public Action<bool> CriticalAttackAction;  //暴击事件

        public Func<int,GameUnit,int> RecalculateDamage;   //技能重塑伤害值

        public float lastAttackTime;

        public override void Awake()
        {
            base.Awake();
            numerCom = entity.numericCom;
            // The rate is per 1000, so a config of 2000 gives 2 attacks per second and a 0.5
            // second interval.
            attackCountPerSecond = entity.config.AttackSpeed / 1000f;
            attackSpeed = 1 / attackCountPerSecond;
            entity.DeadEvent += Dead;   //将死事件
        }

        public void FixedUpdate()
        {
            // Reselection runs even while attacking is disabled, so a target is ready as soon as
            // EnableAttack(true) is called.
            CheckTarget();
            if (!isEnableAttack) //判断是否开启攻击
            {
                return;
            }
            // A positive EnableAttackTime blocks basic attacks, and the cooldown does not count
            // down while it is set.
            if (numerCom.GetAsInt(NumericType.EnableAttackTime) > 0)  //判断当前是否允许平A
            {
                return;
            }
            // The cooldown drops by the frame delta. The attack fires on the first tick where it
            // is 0 or below, and the overshoot is not carried into the next interval.
            if (leftSecond > 0)
            {
                leftSecond -= Time.deltaTime;
                return;
            }

            if (AttackTarget == null || ComponentHelper.IsEmptyOrDisposed(AttackTarget) || AttackTarget.isDead)
            {
                return;
            }

            lastAttackTime = Time.time;
            int damage  = CalculateDamage(out bool isCritical);
            if (RecalculateDamage != null)   //二次计算伤害值
            {
                damage = RecalculateDamage.Invoke(damage, AttackTarget);
            }
            AttackTarget?.TakeDamage(damage, isCritical);
            // The interval is recomputed after every hit from the current numeric value, so
            // attack-speed changes take effect from the next cooldown.
            attackCountPerSecond = entity.numericCom[NumericType.AttackSpeed] / 1000f;
            attackSpeed = 1 / attackCountPerSecond;
            leftSecond = attackSpeed;

            AttackAction?.Invoke();
            CriticalAttackAction?.Invoke(isCritical);
        }

        //检查目标
        public void CheckTarget()
        {
            if (AttackTarget == null || ComponentHelper.IsEmptyOrDisposed(AttackTarget) || AttackTarget.isDead)
            {
                //单位选择器送怪出去
                battleCom.HeroCheckPos0Target(out AttackTarget);
            }
        }

        //计算伤害值，用于生成的伤害
        public int CalculateDamage(out bool isCritical)
        {
            isCritical = false;
            // The roll is compared against CriticalHitPercent. On a crit, Damage 50 with
            // CriticalHitDamage 150 becomes 50*150/100 = 75.
            int odds = RandomHelper.RandomNumber(0, 100);
            int baseOdds = numerCom[NumericType.CriticalHitPercent];
            int damage = numerCom[NumericType.Damage];
            if (odds < baseOdds)
            {
                isCritical = true;
                damage *= numerCom[NumericType.CriticalHitDamage];
                damage /= 100;
            }
            return damage;
        }

        public void Dead()
        {
            EnableAttack(false);
            // Clearing the cooldown lets the first attack after re-enabling fire without waiting.
            leftSecond = 0;
        }

        //开关攻击流程
        public void EnableAttack(bool state = true)
        {
            isEnableAttack = state;
        }

        public override void Dispose()
        {
            base.Dispose();
            AttackTarget = null;
            isKickYun = false;
            isEnableAttack = false;
            battleCom = null;
            entity = null;
            numerCom = null;  //单位删除依赖
        }
    }
}
