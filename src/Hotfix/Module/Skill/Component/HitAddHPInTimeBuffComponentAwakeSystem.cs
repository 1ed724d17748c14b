/*
 * Registers the framework Awake callback for HitAddHPInTimeBuffComponent and forwards the config
 * entity to its Awake.
 */
using ETModel;
using UnityEngine;


namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddHPInTimeBuffComponentAwakeSystem : AwakeSystem<HitAddHPInTimeBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitAddHPInTimeBuffComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
}
