/*
 * On each owner attack, may deal flat damage to every monster that the area helper returns in
 * front of the hero's current area, within the configured Distance. The roll, the lookup through
 * battleCom and the damage all happen inside the same AttackAction call.
 */
using System;
using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitNBlockMonsterComponentAwakeSystem : AwakeSystem<HitNBlockMonsterComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitNBlockMonsterComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    /// <summary>
    /// [主动攻击时]：主动攻击有一定几率对前方一定距离内的怪物都造成伤害。
    /// </summary>
    public class HitNBlockMonsterComponent : SkillBaseComponent
    {
        public HitNBlockMonsterConfigEntity _paraEntity;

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
            this._paraEntity = (HitNBlockMonsterConfigEntity)_paraEntity;
            attackCom.AttackAction += AttackNMonster;
        }
        public void AttackNMonster()
        {
            // Rolls 0 to Rate minus one pass: Rate 20 fires on rolls 0 to 19.
            if (RandomHelper.RandomNumber(0, 100) >= _paraEntity.para.Rate)
            {
                return;
            }
            // The list is fetched once per trigger.
            List<MonsterEntity> all = AreaComponentSystem.GetFrontPosAllMonster(battleCom.GetCurrentArea(), _paraEntity.para.Distance);
            for (int i = 0; i < all.Count; i++)
            {
                // Every monster takes the same flat Damage, whatever its distance and whether or
                // not it is the attack target.
                all[i].TakeDamage(_paraEntity.para.Damage, false);
            }
            // Runs whenever the roll passes, even if the list came back empty.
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
