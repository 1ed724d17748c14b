/*
 * Counts the owner's attacks and, on every MaxAttackCount-th one, refills the count, sets the hero
 * attack component's leftSecond to 0.1 and calls Execute. The countdown is kept in the config's
 * para as LeftCount, not in this component, so it lives with that para object.
 */
using System;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitCountHitAgainComponentAwakeSystem : AwakeSystem<HitCountHitAgainComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitCountHitAgainComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    /// <summary>
    /// [主动攻击时] 主动攻击若干次后，立即再攻击一次
    /// </summary>
    public class HitCountHitAgainComponent : SkillBaseComponent
    {
        public HitCountHitAgainConfigEntity _paraEntity;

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
            this._paraEntity = (HitCountHitAgainConfigEntity)_paraEntity;
            attackCom.AttackAction += AttackCount;
        }
        public void AttackCount()
        {
            // With MaxAttackCount 3 and LeftCount at 3, attacks take it to 2, 1, then 0; the third
            // attack triggers and refills it to 3. A LeftCount already at or below zero triggers
            // on the next attack.
            _paraEntity.para.LeftCount--;
            if(_paraEntity.para.LeftCount <= 0)
            {
                _paraEntity.para.LeftCount = _paraEntity.para.MaxAttackCount;
                // Looked up on the owning entity at each trigger rather than taken from attackCom.
                entity.GetComponent<HeroAttackComponent>().leftSecond = 0.1f;
                Execute();
            }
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
            attackCom.AttackAction -= AttackCount;

            base.Dispose();
            battleCom = null;
            entity = null;
            attackCom = null;
        }
    }
}
