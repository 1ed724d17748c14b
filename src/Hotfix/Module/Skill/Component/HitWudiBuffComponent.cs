/*
 * On attack, puts the owner under a timed invincibility buff, followed by a cooldown that starts
 * only when that buff ends. AddWudiBuff creates the buff. The buff's EndAction calls
 * BuffEndAction, which clears the field and sets isCD with a deadline. FixedUpdate then clears
 * isCD once Time.time passes that deadline. Attacks made during the buff or the cooldown do
 * nothing.
 */
using System;
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitWudiBuffComponentAwakeSystem : AwakeSystem<HitWudiBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitWudiBuffComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    [ObjectSystem]
    public class HitWudiBuffComponentFixedUpdateSystem : FixedUpdateSystem<HitWudiBuffComponent>
    {
        public override void FixedUpdate(HitWudiBuffComponent self)
        {
            self.FixedUpdate();
        }
    }
    /// <summary>
    /// [主动攻击时]：攻击时进入一种无敌状态，持续一段时间，结束后进入冷却
    /// </summary>
    public class HitWudiBuffComponent : SkillBaseComponent
    {
        public HitWudiBuffConfigEntity _paraEntity;
        public HitWudiBuffEntity buff;
        /// <summary>
        /// True from the buff's end until the first fixed step at or after targetTime.
        /// </summary>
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
            this._paraEntity = (HitWudiBuffConfigEntity)_paraEntity;
            attackCom.AttackAction += AddWudiBuff;
        }
        public void FixedUpdate()
        {
            if(isCD && Time.time >= targetTime)
            {
                isCD = false;
            }
        }
        public void AddWudiBuff()
        {
            if(isCD)
            {
                return;
            }
            // A buff disposed without EndAction leaves no cooldown, so this attack may start a
            // fresh buff at once.
            if (buff != null && buff.IsDisposed)
            {
                buff = null;
            }
            if (buff != null && !buff.IsDisposed)
            {
                return;
            }
            buff = ComponentFactory.Create<HitWudiBuffEntity, GameUnit, HitWudiBuffPara>(entity, _paraEntity.para);
            buff.OnInit();
            // Without this hook the cooldown would never start, because only BuffEndAction sets
            // isCD.
            buff.EndAction = BuffEndAction;
            Execute();
        }
        public void BuffEndAction()
        {
            buff = null;
            // The cooldown counts from the buff's end: a buff ending at 20.0 with CD 8 allows the
            // next one from 28.0.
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
            attackCom.AttackAction -= AddWudiBuff;

            base.Dispose();
            entity = null;
            attackCom = null;
            buff = null;
        }
    }
}
