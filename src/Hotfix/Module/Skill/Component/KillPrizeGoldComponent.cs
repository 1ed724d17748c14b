/*
 * Hooks the global monster-death notification so that each death reported there grants a random
 * amount of gold through battleCom.DeadPrize. Awake registers RandomAddGold, and Dispose
 * unregisters that same method.
 */
using System;
using System.Linq;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class KillPrizeGoldComponentAwakeSystem : AwakeSystem<KillPrizeGoldComponent, BaseSkillConfigEntity>
    {
        public override void Awake(KillPrizeGoldComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    /// <summary>
    /// [怪物死亡时]：
    /// 怪物死亡额外随机获得一定数量的金币奖励
    /// </summary>
    public class KillPrizeGoldComponent : SkillBaseComponent
    {
        public KillPrizeGoldConfigEntity _paraEntity;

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
            this._paraEntity = (KillPrizeGoldConfigEntity)_paraEntity;
            Game.Scene.GetComponent<GlobalAreaComponent>().RegistMonsterDeadAction(RandomAddGold);
        }
        public void RandomAddGold()
        {
            // Max + 1 is passed as the upper bound: with Min 5 and Max 10 the call is
            // RandomNumber(5, 11).
            int addGold = RandomHelper.RandomNumber(_paraEntity.para.Min, _paraEntity.para.Max + 1);
            battleCom.DeadPrize(addGold);
            // Execute runs on every death, since there is no chance roll or count here.
            Execute();
        }

        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            _paraEntity.ExpUpdateAction = updateAction;
        }
        public override void Dispose()
        {
            // The same method registered in Awake, so further deaths stop awarding gold.
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(RandomAddGold);
            _paraEntity.ExpUpdateAction = null;

            base.Dispose();
            battleCom = null;
            entity = null;
        }
    }
}
