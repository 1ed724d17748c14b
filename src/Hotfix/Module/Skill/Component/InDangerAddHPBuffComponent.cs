/*
 * Watches the owner's TakeDamageEvent and, when the owner's health drops under a configured
 * percentage, starts a timed healing buff followed by a cooldown. ListenDangerEvent does nothing
 * while cooling down or while a live buff exists. BuffEndAction, fired when the buff ends, clears
 * the field and starts the cooldown, and FixedUpdate ends the cooldown once Time.time reaches
 * targetTime. HP is checked only when damage arrives, not every step.
 */
using System;
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class InDangerAddHPBuffComponentAwakeSystem : AwakeSystem<InDangerAddHPBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(InDangerAddHPBuffComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    [ObjectSystem]
    public class InDangerAddHPBuffComponentFixedUpdateSystem : FixedUpdateSystem<InDangerAddHPBuffComponent>
    {
        public override void FixedUpdate(InDangerAddHPBuffComponent self)
        {
            self.FixedUpdate();
        }
    }
    /// <summary>
    ///[受到伤害时]： 自身生命值低于一定百分比时，获得一段时间的持续恢复生命效果，结束后进入冷却
    /// </summary>
    public class InDangerAddHPBuffComponent : SkillBaseComponent
    {
        public InDangerAddHPBuffConfigEntity _paraEntity;
        public InDangerAddHPBuffEntity buff;
        public bool isCD;
        public float targetTime;

        public override BaseSkillConfigEntity paraEntity
        {
            get
            {
                return _paraEntity;
            }
        }
        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            this._paraEntity = (InDangerAddHPBuffConfigEntity)_paraEntity;
            // Subscribed to the owner's own damage event, not to attacks.
            entity.TakeDamageEvent += ListenDangerEvent;
        }
        public void ListenDangerEvent()
        {
            if (isCD)
            {
                return;
            }
            // A buff disposed without EndAction is dropped here; that path starts no cooldown.
            if (buff != null && buff.IsDisposed)
            {
                buff = null;
            }
            if (buff != null && !buff.IsDisposed)
            {
                return;
            }
            int curHP = entity.numericCom[NumericType.HP];
            int maxHP = entity.numericCom[NumericType.MaxHP];
            // Integer percent, truncated: 299 HP of 1000 gives 29.
            int percent = curHP * 100 / maxHP;
            // Logs on every damage event that reaches the HP check, whether or not it triggers.
            Debug.Log("生命百分比:" + percent + "," + _paraEntity.para.HPPercent);
            // The test is strict: with HPPercent 30, 29 triggers and exactly 30 does not.
            if (percent < _paraEntity.para.HPPercent)
            {
                buff = ComponentFactory.Create<InDangerAddHPBuffEntity, GameUnit, InDangerAddHPInTimeBuffPara>(entity, _paraEntity.para);
                buff.OnInit();
                buff.EndAction = BuffEndAction;
                Execute();
            }
        }
        public void FixedUpdate()
        {
            if (isCD && Time.time >= targetTime)
            {
                isCD = false;
            }
        }
        public void BuffEndAction()
        {
            buff = null;
            // A buff ending at 40.0 with CD 15 blocks new buffs until the first fixed step at or
            // after 55.0.
            targetTime = Time.time + _paraEntity.para.CD;
            isCD = true;
        }
        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            _paraEntity.ExpUpdateAction = updateAction;
        }
        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(paraEntity.AddExperience);
            _paraEntity.ExpUpdateAction = null;
            // Unsubscribed before entity is nulled, since the event is reached through entity.
            entity.TakeDamageEvent -= ListenDangerEvent;

            base.Dispose();
            battleCom = null;
            entity = null;
        }
    }
}
