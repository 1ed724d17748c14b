/*
 * Hooks the global monster-death notification so that each death reported there adds a random
 * amount of wood through battleCom.AddWood. Awake registers RandomAddWood, and Dispose unregisters
 * that same method.
 */
using System;
using System.Linq;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class KillPrizeWoodComponentAwakeSystem : AwakeSystem<KillPrizeWoodComponent, BaseSkillConfigEntity>
    {
        public override void Awake(KillPrizeWoodComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    /// <summary>
    /// [怪物死亡时]：
    /// 怪物死亡额外随机获得一定数量的木材
    /// </summary>
    public class KillPrizeWoodComponent : SkillBaseComponent
    {
        public KillPrizeWoodConfigEntity _paraEntity;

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
            this._paraEntity = (KillPrizeWoodConfigEntity)_paraEntity;
            Game.Scene.GetComponent<GlobalAreaComponent>().RegistMonsterDeadAction(RandomAddWood);
        }
        public void RandomAddWood()
        {
            // Max + 1 is passed as the upper bound: with Min 2 and Max 6 the call is
            // RandomNumber(2, 7).
            int addWood = RandomHelper.RandomNumber(_paraEntity.para.Min, _paraEntity.para.Max + 1);
            battleCom.AddWood(addWood);
            // Execute runs on every death, with no roll or count in between.
            Execute();
        }

        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            _paraEntity.ExpUpdateAction = updateAction;
        }
        public override void Dispose()
        {
            // The same method registered in Awake, so further deaths stop adding wood.
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(RandomAddWood);
            _paraEntity.ExpUpdateAction = null;

            base.Dispose();
            battleCom = null;
            entity = null;
        }
    }
}
