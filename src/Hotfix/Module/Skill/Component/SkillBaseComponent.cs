/*
 * Base for hero skill components. Awaking caches the parent HeroEntity, the scene's
 * BattleComponent and the hero's HeroAttackComponent. It also registers the skill config's
 * AddExperience with GlobalAreaComponent's monster-dead actions. Subclasses call base.Awake first,
 * so these references exist before they subscribe to hero or attack events.
 */
using System;
using ETModel;
namespace ETHotfix
{
    public class SkillBaseComponent : Component
    {
        public HeroEntity entity;
        public BattleComponent battleCom;
        public HeroAttackComponent attackCom;
        public virtual BaseSkillConfigEntity paraEntity
        {
            get
            {
                // Returns null here, so Execute and GetSkillDesc depend on a subclass override.
                return null;
            }
        }
        public virtual void Awake(BaseSkillConfigEntity _paraEntity)
        {
            this.Awake();
            Game.Scene.GetComponent<GlobalAreaComponent>().RegistMonsterDeadAction(new Action(_paraEntity.AddExperience));
        }
        public virtual void Awake()
        {
            // GetParent requires the parent to be a HeroEntity.
            this.entity = this.GetParent<HeroEntity>();
            this.battleCom = Game.Scene.GetComponent<BattleComponent>();
            this.attackCom = this.entity.GetComponent<HeroAttackComponent>();
        }
        public virtual void Execute()
        {
            battleCom.SkillExecuteTip(paraEntity);
        }
        public virtual void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
        }
        public virtual string GetSkillDesc()
        {
            return paraEntity.GetSkillDesc();
        }
        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
