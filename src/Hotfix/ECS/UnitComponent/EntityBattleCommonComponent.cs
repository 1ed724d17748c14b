/*
 * Holds one damage-reduction percentage, raised by AddPercent and lowered by SubPercent, and
 * applies it to incoming damage.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    //挂载在Unit和HeroEntity上，用于英雄和所有怪物之间的属性共享，例如伤害减免
    public class EntityBattleCommonComponent : Component
    {
        public int SubDamagePercent;

        public void AddPercent(int percent)
        {
            SubDamagePercent += percent;
        }

        public void SubPercent(int percent)
        {
            SubDamagePercent -= percent;
        }

        public int CalculateLeftDamage(int damage)
        {
            int percent = Mathf.Clamp(SubDamagePercent, 0, 100);
            // The total is clamped to 0..100 before use. A value of 130 removes all damage. A
            // value of 30 turns 200 into 200*70/100 = 140, using integer division.
            return damage * (100 - percent) / 100;
        }

        public override void Dispose()
        {
            base.Dispose();
            SubDamagePercent = 0;
        }
    }
}
