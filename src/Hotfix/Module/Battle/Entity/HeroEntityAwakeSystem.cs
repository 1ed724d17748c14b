/*
 * Registers, through the ObjectSystem attribute, a parameterless awake hook that forwards to
 * HeroEntity.Awake.
 */
using ETHotfix.HotFixPack;
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class HeroEntityAwakeSystem : AwakeSystem<HeroEntity>
    {
        public override void Awake(HeroEntity self)
        {
            self.Awake();
        }
    }
}
