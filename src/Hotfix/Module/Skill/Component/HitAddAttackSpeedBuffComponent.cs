/*
 * On every attack, stacks the live HitAddAttackSpeedBuffEntity through AddRepeatCount, or creates
 * a new one from para if none is live. There is no cooldown. BuffEndAction only clears the
 * reference, so the next attack starts a fresh buff. Execute runs only when a buff is created.
 */
using ETModel;
using System;
using UnityEngine;


namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddAttackSpeedBuffComponentAwakeSystem : AwakeSystem<HitAddAttackSpeedBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitAddAttackSpeedBuffComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }

    public class HitAddAttackSpeedBuffComponent : SkillBaseComponent
    {
        public HitAddAttackSpeedBuffConfigEntity _paraEntity;
        public override BaseSkillConfigEntity paraEntity => _paraEntity;
        
        /// <summary>
        /// buff耗尽临死前的回调
        /// </summary>
        public HitAddAttackSpeedBuffEntity buff;

        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);

            this._paraEntity = (HitAddAttackSpeedBuffConfigEntity)_paraEntity;
            attackCom.AttackAction += this.AddBuffOrCount;
        }

        /// <summary>
        /// 叠加或者增加Buff
        /// </summary>
        public void AddBuffOrCount()
        {
            // A disposed buff is treated as absent, so the next attack creates a new one instead
            // of stacking on it.
            if (buff != null && buff.IsDisposed)
            {
                buff = null;
            }
            if (buff != null && !buff.IsDisposed)
            {
                // A live buff is stacked instead of replaced, and Execute is not called.
                buff.AddRepeatCount();
                return;
            }

            buff =
                ComponentFactory.Create<HitAddAttackSpeedBuffEntity, GameUnit, HitAddAttackSpeedBuffPara>(entity, this._paraEntity.para);
            buff.OnInit();
            buff.EndAction = this.BuffEndAction;
            this.Execute();
           
        }

       

        public void BuffEndAction()
        {
            buff = null;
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
            // Unsubscribes before base.Dispose while attackCom is still set.
            this.attackCom.AttackAction -= this.AddBuffOrCount;

            base.Dispose();
            entity = null;
            attackCom = null;
            buff = null;
        }
    }
}
