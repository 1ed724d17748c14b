/*
 * On each owner attack, may stun the current attack target by creating a dizzy buff on that target
 * from the config's para. The chance roll comes before the target checks, and Execute runs only
 * when a buff was actually created.
 */
using System;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitDizzyComponentAwakeSystem : AwakeSystem<HitDizzyComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitDizzyComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    /// <summary>
    /// [主动攻击时]：主动技能攻击时，会有一定几率造成眩晕。
    /// </summary>
    public class HitDizzyComponent : SkillBaseComponent
    {
        public HitDizzyConfigEntity _paraEntity;
        /// <summary>
        /// Holds the last stun created; each successful roll replaces the reference.
        /// </summary>
        public HitDizzyBuffEntity buff;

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
            this._paraEntity = (HitDizzyConfigEntity)_paraEntity;
            attackCom.AttackAction += AttackMonster;
        }
        public void AttackMonster()
        {
            // A roll below Rate goes on; with Rate 15, rolls 0 to 14 continue.
            if (RandomHelper.RandomNumber(0, 100) >= _paraEntity.para.Rate)
            {
                return;
            }
            // A missing, disposed or dead target gets no stun even after a successful roll.
            if (attackCom.AttackTarget == null ||
                ComponentHelper.IsEmptyOrDisposed(attackCom.AttackTarget) ||
                attackCom.AttackTarget.isDead)
            {
                return;
            }

            // Created on the target unit, unlike the self buffs other skills build on entity.
            buff = ComponentFactory.Create<HitDizzyBuffEntity,GameUnit, HitDizzyBuffPara>(attackCom.AttackTarget, _paraEntity.para);
            buff.OnInit();
            Execute();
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
            attackCom.AttackAction -= AttackMonster;

            base.Dispose();
            entity = null;
            attackCom = null;
            buff = null;
        }
    }
}
