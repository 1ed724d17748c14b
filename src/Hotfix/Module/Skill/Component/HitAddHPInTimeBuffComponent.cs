/*
 * On each attack reported by the attack component, rolls a chance to give the owner one timed buff
 * built from the config's para. The buff field works as a lock: while it holds a live buff no roll
 * is made. BuffEndAction clears it when the buff ends, so the next attack can roll again. Dispose
 * detaches the handler before attackCom is nulled.
 */
using System;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// [主动攻击时]自身有一定概率,获得一段时间的持续恢复生命加成
    /// </summary>
    public class HitAddHPInTimeBuffComponent : SkillBaseComponent
    {
        public HitAddHPInTimeBuffConfigEntity _paraEntity;
        public HitAddHPInTimeBuffEntity buff;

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
            this._paraEntity = (HitAddHPInTimeBuffConfigEntity)_paraEntity;
            attackCom.AttackAction += RateCheck;
        }
        public void RateCheck()
        {
            // A buff disposed without its EndAction firing would otherwise block new rolls for
            // good; dropping the stale reference lets this attack roll.
            if (buff != null && buff.IsDisposed)
            {
                buff = null;
            }
            if (buff != null && !buff.IsDisposed)
            {
                return;
            }
            // Goes on only when the roll is below Rate: with Rate 30, a roll of 29 grants the buff
            // and a roll of 30 does not.
            if(RandomHelper.RandomNumber(0,100) >= _paraEntity.para.Rate)
            {
                return;
            }

            buff = ComponentFactory.Create<HitAddHPInTimeBuffEntity, GameUnit, HitAddHPInTimeBuffPara>(entity,_paraEntity.para);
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
            _paraEntity.ExpUpdateAction = updateAction;
        }
        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(paraEntity.AddExperience);
            _paraEntity.ExpUpdateAction = null;
            attackCom.AttackAction -= RateCheck;

            base.Dispose();
            entity = null;
            attackCom = null;
            buff = null;
        }
    }
}
