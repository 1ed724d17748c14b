/*
 * Hooks BattleComponent into the event system: Awake forwards when it is created, and Start
 * forwards on the next Update.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class BattleComponentAwakeSystem : AwakeSystem<BattleComponent>
    {
        public override void Awake(BattleComponent self)
        {
            self.Awake();
        }
    }

    [ObjectSystem]
    public class BattleComponentStartSystem : StartSystem<BattleComponent>
    {
        public override void Start(BattleComponent self)
        {
            self.Start();
        }
    }
}
