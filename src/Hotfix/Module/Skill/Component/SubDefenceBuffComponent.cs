/*
 * Lets a hero's attacks sometimes place a SubDefenceBuffEntity on the current attack target. Each
 * AttackAction runs RateCheck, which keeps at most one live buff, clears a reference to a disposed
 * one, and rejects rolls at or above Rate. It also skips a target that is null, empty, disposed or
 * dead. The buff's EndAction clears the reference so later attacks can roll again, and Execute
 * shows the skill tip.
 */
using System;
using ETModel;
namespace ETHotfix
{
    
    /// <summary>
    /// 减少防御的buff
    /// </summary>
    [ObjectSystem]
    public class SubDefenceBuffComponentAwakeSystem : AwakeSystem<SubDefenceBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(SubDefenceBuffComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }

    public class SubDefenceBuffComponent : SkillBaseComponent
    {
        public SubDefenceBuffConfigEntity _paraEntity;
        public SubDefenceBuffEntity buff;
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
            this._paraEntity = (SubDefenceBuffConfigEntity)_paraEntity;
            this.attackCom.AttackAction += RateCheck;
        }
        public void RateCheck()
        {
            if (buff != null && buff.IsDisposed)
            {
                buff = null;
            }
            if (buff != null && !buff.IsDisposed)
            {
                return;
            }
            // For example, with Rate 30, any roll of 30 or more returns without a buff.
            if (RandomHelper.RandomNumber(0, 100) >= _paraEntity.para.Rate)
            {
                return;
            }
            if (attackCom.AttackTarget == null || attackCom.AttackTarget.IsEmptyOrDisposed() || attackCom.AttackTarget.isDead)
            {
                return;
            }
            // The buff belongs to the target, so BuffEndAction nulls only this component's
            // reference.
            buff = ComponentFactory.Create<SubDefenceBuffEntity, GameUnit, SubDefenceBuffPara>(attackCom.AttackTarget, _paraEntity.para);
            buff.OnInit();
            buff.EndAction = BuffEndAction;
            Execute();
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
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(new Action(paraEntity.AddExperience));
            _paraEntity.ExpUpdateAction = null;
            // Unsubscribed before attackCom is nulled below.
            this.attackCom.AttackAction -= RateCheck;
            base.Dispose();
            this.entity = null;
            this.attackCom = null;
            buff = null;
        }
    }
}
