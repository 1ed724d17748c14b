/*
 * A monster in an explore area attacks the hero on a timer, but only while it is alive, sits in
 * seat 0, is not dizzied, and the hero is alive in the same area. The two ObjectSystem classes
 * send the framework's Awake and FixedUpdate calls to the component. Awake sets the first attack
 * interval from the config's AttackSpeed. After each attack, the interval is worked out again from
 * the live numeric value.
 */
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class ExploreAreaMonsterAttackComponentAwakeSystem : AwakeSystem<ExploreAreaMonsterAttackComponent>
    {
        public override void Awake(ExploreAreaMonsterAttackComponent self)
        {
            self.Awake();
        }
    }

    [ObjectSystem]
    public class ExploreAreaMonsterAttackComponentFixedUpdateSystem : FixedUpdateSystem<ExploreAreaMonsterAttackComponent>
    {
        public override void FixedUpdate(ExploreAreaMonsterAttackComponent self)
        {
            self.FixedUpdate();
        }
    }

    public class ExploreAreaMonsterAttackComponent : Component
    {
        public BattleComponent battleCom;
        public MonsterEntity entity;
        public NumericComponent numerCom;
        public float attackCountPerSecond;
        public float attackSpeed;
        public float leftSecond;
        public bool isEnableAttack;
        public bool isKickYun;

        public void Awake()
        {
            battleCom = Game.Scene.GetComponent<BattleComponent>();
            entity = this.GetParent<MonsterEntity>();
            numerCom = entity.numericCom;
            // AttackSpeed is read as attacks per 1000, e.g. 500 gives 0.5 attacks per second and a
            // 2 s interval.
            attackCountPerSecond = entity.config.AttackSpeed/1000f;
            attackSpeed = 1 / attackCountPerSecond;
            leftSecond = attackSpeed;
            entity.DeadEvent += Dead;
        }

        public void FixedUpdate()
        {
            if (entity.isDead)
            {
                return;
            }
            if (entity.SeatIndex!=0)
            {
                return;
            }
            if (numerCom.GetAsInt(NumericType.HitDizzyLayer)>0)
            {
                return;
            }
            if (leftSecond>0)
            {
                float attackSpeedRatio = numerCom.GetAsInt(NumericType.AttackSpeedRatio) / 100f;
                // AttackSpeedRatio is a percentage: at 100 the countdown runs at normal speed, and
                // at 50 an attack takes twice as long.
                leftSecond -= Time.deltaTime*attackSpeedRatio;
            }
            else
            {
                // Once the countdown reaches zero it stays there, and the monster attacks on the
                // first frame the hero is alive in this area.
                if (entity.PlaceIndex!=battleCom.currentHeroAreaIndex||battleCom.hero.isDead)
                {
                    return;
                }
                battleCom.MonsterAttackHero(numerCom[NumericType.Damage]);
                attackCountPerSecond = entity.numericCom[NumericType.AttackSpeed] / 1000f;
                attackSpeed = 1f / attackCountPerSecond;
                leftSecond = attackSpeed;
            }
        }

        public void Dead()
        {
            // Reloads the full interval so the countdown starts over from the last computed
            // interval.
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
