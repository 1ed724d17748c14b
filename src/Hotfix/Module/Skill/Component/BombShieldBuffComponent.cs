/*
 * Gives the hero a shield skill. On an attack against a live target, it creates a
 * BombShieldBuffEntity if no buff is live and no cooldown is running. It registers the buff's
 * CostShield in entity.shieldFuncDict under the buff's Id. BuffEndAction removes that entry,
 * clears the buff and starts a cooldown of para.CD seconds, which FixedUpdate ends once Time.time
 * reaches targetTime. Dispose unsubscribes from AttackAction and clears the experience hooks.
 */
using ETModel;
using System;
using UnityEngine;


namespace ETHotfix
{
    [ObjectSystem]
    public class BombShieldBuffComponentAwakeSystem : AwakeSystem<BombShieldBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(BombShieldBuffComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }

    [ObjectSystem]
    public class BombShieldBuffComponentFixedUpdateSystem : FixedUpdateSystem<BombShieldBuffComponent>
    {
        public override void FixedUpdate(BombShieldBuffComponent self)
        {
            self.FixedUpdate();
        }
    }

    public class BombShieldBuffComponent : SkillBaseComponent
    {
        public BombShieldBuffConfigEntity _paraEntity;
        public override BaseSkillConfigEntity paraEntity => _paraEntity;

        /// <summary>
        /// buff耗尽临死前的回调
        /// </summary>
        public BombShieldBuffEntity buff;
        public bool isCD = false;

        public float targetTime;

        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);

            this._paraEntity = (BombShieldBuffConfigEntity)_paraEntity;
            attackCom.AttackAction += this.HitAddDamage;
        }

        public void FixedUpdate()
        {
            if (isCD && Time.time >= targetTime)
            {
                isCD = false;
            }
        }

        /// <summary>
        /// 增加护盾所需伤害
        /// </summary>
        public void HitAddDamage()
        {
            if (isCD)
            {
                return;
            }
            if (buff != null && buff.IsDisposed)
            {
                buff = null;
            }
            if (buff != null && !buff.IsDisposed)
            {
                return;
            }
            // No buff is created when the attack target is missing, empty or disposed, or already
            // dead.
            if (attackCom.AttackTarget == null || attackCom.AttackTarget.IsEmptyOrDisposed() || attackCom.AttackTarget.isDead)
            {
                return;
            }
            buff =
                ComponentFactory.Create<BombShieldBuffEntity, GameUnit, BombShieldBuffPara>(entity, this._paraEntity.para);
            buff.OnInit();
            // Keying by buff.Id lets BuffEndAction remove exactly this buff's shield entry.
            entity.shieldFuncDict.Enqueue(buff.Id, buff.CostShield);
            buff.EndAction = this.BuffEndAction;
            this.Execute();
        }

        public void BuffEndAction()
        {
            // Reads buff.Id before buff is nulled on the next lines, so this order must be kept.
            if (entity.shieldFuncDict.ContainsKey(buff.Id))
            {
                entity.shieldFuncDict.Remove(buff.Id);
            }
            buff = null;
            targetTime = Time.time + _paraEntity.para.CD;
            isCD = true;
        }

        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            this._paraEntity.ExpUpdateAction = updateAction;
        }

        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(paraEntity.AddExperience);

            this._paraEntity.ExpUpdateAction = null;

            // Unsubscribes while attackCom is still set. It is nulled only after base.Dispose.
            attackCom.AttackAction -= this.HitAddDamage;
            base.Dispose();
            battleCom = null;
            entity = null;
            attackCom = null;
        }
    }
}
