/*
 * This shield buff absorbs up to para.ShieldDefence damage through CostShield until it breaks or
 * times out. When the timer runs out, FixedUpdate deals para.Damage to each monster that
 * GetFrontPosAllMonster returns for the current area, then ends the buff. Breaking the shield
 * through CostShield ends it without that damage. Awake stores the target, a parameter copy and
 * BattleComponent, and OnInit fills the shield and registers with BuffComponent.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ETModel.ObjectSystem]
    public class BombShieldBuffEntityAwakeSystem : AwakeSystem<BombShieldBuffEntity, GameUnit, BombShieldBuffPara>
    {
        public override void Awake(BombShieldBuffEntity self, GameUnit to, BombShieldBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ETModel.ObjectSystem]
    public class BombShieldBuffEntityFixedUpdateSystem : FixedUpdateSystem<BombShieldBuffEntity>
    {
        public override void FixedUpdate(BombShieldBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class BombShieldBuffEntity : BuffBaseEntity
    {
        public BattleComponent battleCom;
        public BombShieldBuffPara para;
        public float targetTime;
        /// <summary>
        /// This is the damage the shield can still absorb. It goes negative on the breaking hit,
        /// and that excess is handed back to the caller.
        /// </summary>
        public int leftShield;

        public void Awake(GameUnit to, BombShieldBuffPara para)
        {
            this.ToEntity = to;
            this.para = JsonHelper.Clone<BombShieldBuffPara>(para);
            battleCom = Game.Scene.GetComponent<BattleComponent>();
        }

        public override void OnInit()
        {
            base.OnInit();
            leftShield = this.para.ShieldDefence;
            targetTime = Time.time + para.Duration;
            isRunning = true;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id, this);
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (isRunning && Time.time >= targetTime)
            {
                var monsterList = AreaComponentSystem.GetFrontPosAllMonster(battleCom.GetCurrentArea(), 1);
                for (int i = 0; i < monsterList.Count; i++)
                {
                    monsterList[i].TakeDamage(para.Damage, false);
                }
                this.OnEnd();
            }
        }

        /// <summary>
        /// 消耗护盾，返回实际伤害；值为0为护盾全吸收，大于0为仍应扣除的hp
        /// </summary>
        /// <param name="damage"></param>
        /// <returns></returns>
        public int CostShield(int damage)
        {
            // With 50 shield left, a hit of 20 leaves 30 and returns 0. A hit of 80 drives the
            // shield to -30, ends the buff and returns 30 for HP. Once the buff has stopped, every
            // hit passes through whole.
            if (!isRunning)
            {
                return damage;
            }

            leftShield -= damage;
            if (leftShield <= 0)
            {
                this.OnEnd();
                return -leftShield;
            }
            return 0;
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
