/*
 * This hooks HitDizzyBuffEntity into the framework. On creation its Awake receives the target and
 * a HitDizzyBuffPara, and on each fixed update its FixedUpdate runs.
 */
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ETModel.ObjectSystem]
    public class HitDizzyBuffEntityAwakeSystem : AwakeSystem<HitDizzyBuffEntity, GameUnit, HitDizzyBuffPara>
    {
        public override void Awake(HitDizzyBuffEntity self, GameUnit to, HitDizzyBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ETModel.ObjectSystem]
    public class HitDizzyBuffEntityFixedUpdateSystem : FixedUpdateSystem<HitDizzyBuffEntity>
    {
        public override void FixedUpdate(HitDizzyBuffEntity self)
        {
            self.FixedUpdate();
        }
    }
}
