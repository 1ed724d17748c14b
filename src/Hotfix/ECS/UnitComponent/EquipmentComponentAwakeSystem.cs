/*
 * Registers an awake hook so each new EquipmentComponent runs its own Awake method.
 */
using ETModel;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class EquipmentComponentAwakeSystem : AwakeSystem<EquipmentComponent>
    {
        public override void Awake(EquipmentComponent self)
        {
            self.Awake();
        }
    }
}
