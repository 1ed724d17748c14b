/*
 * Gives a hero a reborn buff through its rebornAction hook, with a cooldown between uses. Awake
 * installs DeadEvent as that hook. DeadEvent creates one RebornBuffEntity unless a cooldown is
 * running or a live buff exists. When the buff ends, BuffEndAction starts the CD timer and clears
 * the hook. FixedUpdate reinstalls DeadEvent once the timer expires.
 */
using System;
using ETModel;
namespace ETHotfix
{
    [ObjectSystem]
    public class RebornBuffComponentAwakeSystem : AwakeSystem<RebornBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(RebornBuffComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }

    [ObjectSystem]
    public class RebornBuffComponentFixedUpdateSystem : FixedUpdateSystem<RebornBuffComponent>
    {
        public override void FixedUpdate(RebornBuffComponent self)
        {
            self.FixedUpdate();
        }
    }

    public class RebornBuffComponent : SkillBaseComponent
    {
        public RebornBuffConfigEntity _paraEntity;
        public RebornBuffEntity buff;
        public bool isCD;
        public float targetTime;
        public override BaseSkillConfigEntity paraEntity
        {
            get
            {
                return this._paraEntity;
            }
        }
        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            this._paraEntity = (RebornBuffConfigEntity)_paraEntity;
            // This is a plain assignment, so it replaces any handler already set on the hero.
            this.entity.rebornAction = DeadEvent;
        }
        public void DeadEvent()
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
            buff = ComponentFactory.Create<RebornBuffEntity, GameUnit, RebornBuffPara>(entity, _paraEntity.para);
            buff.OnInit();
            buff.EndAction = BuffEndAction;
            Execute();
        }
        public void FixedUpdate()
        {
            // For example, CD 60 and a buff ending at time 100 restore the hook on the first fixed
            // update at or after 160.
            if(isCD && UnityEngine.Time.time >= targetTime)
            {
                isCD = false;
                entity.rebornAction = DeadEvent;
            }
        }
        public void BuffEndAction()
        {
            buff = null;
            targetTime = UnityEngine.Time.time + _paraEntity.para.CD;
            isCD = true;
            // With the hook cleared, the hero has no reborn handler from this skill during the
            // cooldown.
            entity.rebornAction = null;
        }
        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            this._paraEntity.ExpUpdateAction = updateAction;
        }
        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(new Action(paraEntity.AddExperience));
            _paraEntity.ExpUpdateAction = null;
            // Cleared before entity is nulled below, so the hero keeps no callback into this
            // disposed component.
            entity.rebornAction = null;
            base.Dispose();
            this.battleCom = null;
            this.entity = null;
        }
    }
}
