/*
 * On each owner attack, may deal flat damage to a set of monsters picked by the area helper from
 * the hero's current area, with TargetCount as the requested number. The roll, the lookup through
 * battleCom and the damage all happen inside the same AttackAction call.
 */
using System;
using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitNMonsterComponentAwakeSystem : AwakeSystem<HitNMonsterComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitNMonsterComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    /// <summary>
    /// [主动攻击时]：主动攻击时，有一定几率随机对若干个怪物造成伤害。
    /// </summary>
    public class HitNMonsterComponent : SkillBaseComponent
    {
        public HitNMonsterConfigEntity _paraEntity;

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
            this._paraEntity = (HitNMonsterConfigEntity)_paraEntity;
            attackCom.AttackAction += AttackNMonster;
        }
        public void AttackNMonster()
        {
            // Only rolls below Rate go on; Rate 40 passes rolls 0 to 39.
            if (RandomHelper.RandomNumber(0, 100) >= _paraEntity.para.Rate)
            {
                return;
            }
            // TargetCount is handed to the helper, and whatever list it returns is damaged in
            // full.
            List<MonsterEntity> all = AreaComponentSystem.GetPos0RandomMonster(battleCom.GetCurrentArea(), _paraEntity.para.TargetCount);
            foreach (var item in all)
            {
                // Each chosen monster takes the same flat Damage, independent of the attack
                // target.
                item.TakeDamage(_paraEntity.para.Damage, false);
            }
            // Runs whenever the roll passes, even if no monster was returned.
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
            attackCom.AttackAction -= AttackNMonster;

            base.Dispose();
            battleCom = null;
            entity = null;
            attackCom = null;
        }
    }
}
