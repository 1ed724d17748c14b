/*
 * Runs a monster's attack timer. Awake reads the monster's configured attack speed and sets a
 * countdown. Each fixed tick shortens the countdown until an attack fires through the scene's
 * BattleComponent. The countdown only runs for a living monster in seat 0 that has no
 * HitDizzyLayer. After each attack the interval is recomputed from the live numeric value, and the
 * monster's DeadEvent resets the countdown.
 */
using ETModel;
using System;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class HomeAreaMonsterAttackComponentAwakeSystem : AwakeSystem<HomeAreaMonsterAttackComponent>
    {
        public override void Awake(HomeAreaMonsterAttackComponent self)
        {
            self.Awake();
        }
    }

    [ObjectSystem]
    public class HomeAreaMonsterAttackComponentFixedUpdateSystem : FixedUpdateSystem<HomeAreaMonsterAttackComponent>
    {
        public override void FixedUpdate(HomeAreaMonsterAttackComponent self)
        {
            self.FixedUpdate();
        }
    }

    public class HomeAreaMonsterAttackComponent : Component
    {
        public BattleComponent battleCom;
        public MonsterEntity entity;
        public NumericComponent numerCom;

        public float attackCountPerSecond;
        public float attackSpeed;
        public float leftSecond;

        public bool isEnableAttack;

        public bool isKickYun;//是否被踢晕

        public void Awake()
        {
            battleCom = Game.Scene.GetComponent<BattleComponent>();
            entity = GetParent<MonsterEntity>();
            numerCom = entity.numericCom;
            // AttackSpeed counts attacks per second scaled by 1000. A value of 500 gives 0.5
            // attacks per second, so the interval is 2 seconds. A value of 0 makes the interval
            // infinite, so the monster never attacks.
            attackCountPerSecond = entity.config.AttackSpeed / 1000f;
            attackSpeed = 1f / attackCountPerSecond;
            leftSecond = attackSpeed;

            // Subscribing here means Dead runs whenever the monster raises DeadEvent.
            entity.DeadEvent += Dead;
        }

        public void FixedUpdate()
        {
            if (entity.isDead)
            {
                return;
            }

            // Monsters in other seats keep their countdown frozen until they reach seat 0.
            if (entity.SeatIndex != 0)
            {
                return;
            }
            if (numerCom.GetAsInt(NumericType.HitDizzyLayer) > 0)
            {
                return;
            }

            if (leftSecond>0)
            {
                // The ratio is stored as a percent. A value of 150 runs the countdown 1.5 times as
                // fast, and 0 stops it.
                float attackSpeedRatio = numerCom.GetAsInt(NumericType.AttackSpeedRatio)/100f;//攻速倍数
                leftSecond -= Time.deltaTime*attackSpeedRatio;
            }
            else
            {
                if (entity==null||ComponentHelper.IsEmptyOrDisposed(entity)||entity.isDead|| entity.numericCom == null) return;
                try
                {
                    battleCom.MonsterAttack(numerCom[NumericType.Damage]);
                    // The interval is read again from the live AttackSpeed rather than the config,
                    // so a change to that value applies from the next interval. If MonsterAttack
                    // throws, these lines are skipped and leftSecond stays at or below zero, so
                    // the attack is tried again on the next tick.
                    attackCountPerSecond = entity.numericCom[NumericType.AttackSpeed] / 1000f;
                    attackSpeed = 1f / attackCountPerSecond;
                    leftSecond = attackSpeed;
                }
                catch (Exception)//有时候怪物死了还在攻击
                {
                }
               
            }
        }

        public void Dead()
        {
            // This restores a full interval, so a monster that is reused does not attack
            // immediately.
            leftSecond = attackSpeed;
        }

        public override void Dispose()
        {
            base.Dispose();

            isKickYun = false;
            isEnableAttack = false;
            battleCom = null;
            entity = null;
            numerCom = null;
        }
    }
}
