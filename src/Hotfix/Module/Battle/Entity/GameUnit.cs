/*
 * Base class for battle units. It holds the Unit that carries the NumericComponent, the isDead and
 * isWudi flags, and the damage and death callbacks. Awake attaches EntityBattleCommonComponent,
 * which the reborn buff uses. TakeDamage does nothing and returns false unless a subclass
 * overrides it.
 */
using System;
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    public class GameUnit : Entity
    {
  

        public Unit unit;
        public NumericComponent numericCom;
        public bool isDead;
        public bool isWudi;
        public QueueDictionary<long, Func<int, int>> shieldFuncDict;

        public Action TakeDamageEvent;
        public Action DeadEvent;

        public virtual void Awake()
        {
            AddComponent<EntityBattleCommonComponent>();
        }

        public void SetHPData(int hp)
        {
            numericCom.Set(NumericType.HPBase, hp);
            
        }
        
        /// <summary>
        /// Overrides return true when the hit kills the unit.
        /// </summary>
        public virtual bool TakeDamage(int damage, bool isCritical = false)
        {
            return false;
        }


        public override void Dispose()
        {
            base.Dispose();
            isDead = false;
            isWudi = false;
            shieldFuncDict?.Clear();
            TakeDamageEvent = null;
            DeadEvent = null;
            unit?.Dispose();
            unit = null;
        }
    }
}
