/*
 * Routes the engine's awake call, with its skill config, and each fixed-update tick to the
 * matching Awake and FixedUpdate methods of MultEnermyAddDamageStateComponent.
 */
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class MultEnermyAddDamageStateComponentAwakeSystem : AwakeSystem<MultEnermyAddDamageStateComponent, BaseSkillConfigEntity>
    {
        public override void Awake(MultEnermyAddDamageStateComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    [ObjectSystem]
    public class MultEnermyAddDamageStateComponentFixedUpdateSystem : FixedUpdateSystem<MultEnermyAddDamageStateComponent>
    {
        public override void FixedUpdate(MultEnermyAddDamageStateComponent self)
        {
            self.FixedUpdate();
        }
    }
}
