/*
 * Checks NumericComponent's layered formula, its change listeners and ClearCache, then
 * DamageCalculateHelper's defence curve. Each numeric test builds the component on a fresh Unit
 * and calls Game.Close in finally, so the next test starts without it.
 */
using System.Collections.Generic;
using ETModel;
using Xunit;

namespace ETHotfix.Tests
{
    // The numeric rules the battle rests on (HeroEntity, MonsterEntity, BaseBuildingEntity, the buffs).
    public class NumericTests
    {
        private static NumericComponent NewNumeric()
        {
            Unit unit = ComponentFactory.Create<Unit>();
            return unit.AddComponent<NumericComponent, long, int>(unit.Id, 1001);
        }

        [Fact]
        public void Final_IsBasePlusAdd_ThenPercent_ThenFinalAdd_ThenFinalPercent()
        {
            try
            {
                NumericComponent num = NewNumeric();
                num.Set(NumericType.DamageBase, 10);
                Assert.Equal(10, num[NumericType.Damage]);

                num.Set(NumericType.DamageAdd, 5);
                num.Set(NumericType.DamagePct, 20);
                Assert.Equal(18, num[NumericType.Damage]);        // (10+5)*120/100

                num.Set(NumericType.DamageFinalAdd, 2);
                num.Set(NumericType.DamageFinalPct, 50);
                Assert.Equal(30, num.GetAsInt(NumericType.Damage)); // (18+2)*150/100

                // Taking the buff's 20 off the current percent brings Pct back to 0, and Damage is
                // worked out again from the remaining layers.
                num.Set(NumericType.DamagePct, num.GetAsFloat(NumericType.DamagePct) - 20f);  // a percent buff ends
                Assert.Equal(25, num[NumericType.Damage]);          // (15+2)*150/100
            }
            finally
            {
                Game.Close();
            }
        }

        [Fact]
        public void Listener_GetsOldAndNew_WhenTheFinalValueChanges_AndClearCacheResets()
        {
            try
            {
                NumericComponent num = NewNumeric();
                var seen = new List<(int, int)>();
                // The listener receives the old and new final HP, and it fires only when the final
                // value changes.
                num.AddNumericAction(NumericType.HP, (old, hp) => seen.Add((old, hp)));

                num.Set(NumericType.HPBase, 100);
                num.Set(NumericType.HPBase, 60);
                num.Set(NumericType.HPBase, 60);                    // no change, no call
                Assert.Equal(new[] { (0, 100), (100, 60) }, seen);

                num.ClearCache();                                   // a dead hero: numbers and listeners gone
                Assert.Equal(0, num[NumericType.HP]);
                num.Set(NumericType.HPBase, 10);
                Assert.Equal(2, seen.Count);
            }
            finally
            {
                Game.Close();
            }
        }

        [Fact]
        public void Damage_FallsWithDefence_NeverBelowOne()
        {
            // Worked pairs: defence 0 keeps damage at 100, and defence 100 halves it to 50. More
            // defence gives less damage, a hit of 1 stays 1 even against 1000 defence, and 0
            // damage stays 0.
            Assert.Equal(100, DamageCalculateHelper.CalculateDamage(100, 0));
            Assert.Equal(50, DamageCalculateHelper.CalculateDamage(100, 100));
            Assert.True(DamageCalculateHelper.CalculateDamage(100, 50) > DamageCalculateHelper.CalculateDamage(100, 60));
            Assert.Equal(1, DamageCalculateHelper.CalculateDamage(1, 1000));
            Assert.Equal(0, DamageCalculateHelper.CalculateDamage(0, 10));
        }
    }
}
