/*
 * Builds a challenge monster from a ChallengeMonsterConfig entry and handles damage dealt to it.
 * Awake looks up the config by index, creates a Unit with a NumericComponent and sets max HP, HP,
 * damage and defence from the config. TakeDamage reduces incoming damage by defence, shows a
 * floating number, writes the clamped HP and calls Dead at zero. Dead flags the unit, clears its
 * buffs and fires DeadEvent.
 */
using System;
using ETHotfix.HotFixPack;
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class ChallengeMonsterEntityAwakeSystem : AwakeSystem<ChallengeMonsterEntity,int>
    {
        public override void Awake(ChallengeMonsterEntity self,int index)
        {
            self.Awake(index);
        }
    }

    public class ChallengeMonsterEntity : GameUnit
    {
        public ChallengeMonsterConfig config;
        public BattleComponent battleCom;

        public void Awake(int index)
        {
            battleCom = Game.Scene.GetComponent<BattleComponent>();
            config = (ChallengeMonsterConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(ChallengeMonsterConfig),index);
            unit = ETModel.ComponentFactory.Create<Unit>(false);
            numericCom = unit.AddComponent<NumericComponent, long,int>(Id,config.Id);

            numericCom.Set(NumericType.MaxHPBase, config.HP);
            numericCom.Set(NumericType.HPBase, config.HP);
            numericCom.Set(NumericType.DamageBase, config.Damage);
            numericCom.Set(NumericType.DefenceBase, config.Defence);
        }

        public override bool TakeDamage(int damage,  bool isCritical = false)
        {
            // DamageCalculateHelper.CalculateDamage applies defence, and the amount it returns is
            // both shown and subtracted.
            var reduceDamage = DamageCalculateHelper.CalculateDamage(damage, numericCom[NumericType.Defence]);
            var finalHP = numericCom[NumericType.HP] - reduceDamage;
            if (finalHP < 0)
            {
                finalHP = 0;

            }
            ShowDamageTip(reduceDamage, isCritical);
            numericCom.Set(NumericType.HPBase, finalHP);
            // Returns true when HP reaches zero: a unit with 30 HP hit for 45 is clamped to 0,
            // calls Dead and returns true.
            if (finalHP <= 0)
            {

                Dead(); return true;
            }

            return false;
            

        }

        public void ListenNumericAction(Action<int, int> ListenHPEvent)
        {
            numericCom.AddNumericAction(NumericType.HP,ListenHPEvent);
        }

        public void ShowDamageTip(int damage, bool isCritical)
        {
            var minX = 0;
            var maxX = 615;
            var leftY = 270;
            var rightY = 180;
    
            // Both tip points share one random X between 0 and 615 and differ only in Y, 270 and
            // 180. They are then converted from ChallengeCom's local space to global coordinates.
            var randomX = ETModel.RandomHelper.RandomNumber(minX, maxX);
            Vector2 leftGoalPos = new Vector2(randomX, leftY);
            Vector2 rightGoalPos = new Vector2(randomX, rightY);

            var leftPos = battleCom.mainpanelCom.mainPanel.ChallengeCom.self.LocalToGlobal(leftGoalPos);
            var rightpos = battleCom.mainpanelCom.mainPanel.ChallengeCom.self.LocalToGlobal(rightGoalPos);

            battleCom.ShowDamageTip(damage, leftPos, rightpos, isCritical);
        }

        public void Dead()
        {
            // isDead is set before the buffs are cleared, so any buff OnEnd check on isDead that
            // runs during the clear sees the unit as dead.
            isDead = true;

            Game.Scene.GetComponent<BuffComponent>().RemoveBuffOnUnitDead(Id);

            DeadEvent?.Invoke();
        }

        public override void Dispose()
        {
            DeadEvent = null;
            config = null;
            numericCom = null;
            battleCom = null;
            base.Dispose();
       
        }
    }
}
