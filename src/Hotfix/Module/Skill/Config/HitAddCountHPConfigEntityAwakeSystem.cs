/*
 * Registers the awake hook for HitAddCountHPConfigEntity, passing the creation id straight to its
 * Awake.
 */
using ETModel;
using MongoDB.Bson.Serialization.Attributes;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddCountHPConfigEntityAwakeSystem:AwakeSystem<HitAddCountHPConfigEntity,int>
    {
        public override void Awake(HitAddCountHPConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }
}
