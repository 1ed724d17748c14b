/*
 * On an attack, creates a HitAddFixedDamageBuffEntity from the config para if no buff is live and
 * no cooldown is running. The awake system forwards the config entity to Awake, which subscribes
 * AddDamage to attackCom.AttackAction. The buff's EndAction calls BuffEndAction, which clears the
 * buff and starts a cooldown of para.CD seconds. FixedUpdate ends the cooldown once Time.time
 * reaches targetTime. Dispose unregisters the experience hooks and unsubscribes.
 */
using ETModel;
using System;
using UnityEngine;


namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddFixedDamageBuffComponentAwakeSystem : AwakeSystem<HitAddFixedDamageBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitAddFixedDamageBuffComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }

    [ObjectSystem]
    public class HitAddFixedDamageBuffComponentFixedUpdateSystem : FixedUpdateSystem<HitAddFixedDamageBuffComponent>
    {
        public override void FixedUpdate(HitAddFixedDamageBuffComponent self)
        {
            self.FixedUpdate();
        }
    }

    public class HitAddFixedDamageBuffComponent : SkillBaseComponent
    {
        public HitAddFixedDamageBuffConfigEntity _paraEntity;
       

        public override BaseSkillConfigEntity paraEntity => _paraEntity;

        /// <summary>
        /// buff耗尽临死前的回调
        /// </summary>
        public HitAddFixedDamageBuffEntity buff;
        /// <summary>
        /// Set when a buff ends. While set, attacks do not create buffs.
        /// </summary>
        public bool isCD = false;
        public float targetTime;

        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            this._paraEntity = (HitAddFixedDamageBuffConfigEntity)_paraEntity;
            attackCom.AttackAction += this.AddDamage;
        }

        public void FixedUpdate()
        {
            // For example, with CD 3 and a buff ending at time 20.0, no new buff can start before
            // 23.0.
            if (isCD && Time.time >= targetTime)
            {
                isCD = false;
            }
        }

        public void AddDamage()
        {
            if (isCD)
            {
                return;
            }
            // A disposed buff is treated as absent, so a new one may be created.
            if (buff != null && buff.IsDisposed)
            {
                buff = null;
            }
            if (buff != null && !buff.IsDisposed)
            {
                return;
            }
            buff =
                ComponentFactory.Create<HitAddFixedDamageBuffEntity, GameUnit, HitAddFixedDamageBuffPara>(entity, this._paraEntity.para);
            buff.OnInit();
            buff.EndAction = this.BuffEndAction;
            // Execute runs only when a new buff is actually created.
            this.Execute();
        }

        public void BuffEndAction()
        {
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
            // Unsubscribes while attackCom is still valid, before base.Dispose.
            this.attackCom.AttackAction -= this.AddDamage;

            base.Dispose();

            entity = null;

            attackCom = null;
            buff = null;
        }
    }
}
