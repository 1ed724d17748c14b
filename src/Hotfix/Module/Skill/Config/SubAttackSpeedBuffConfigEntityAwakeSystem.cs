/*
 * The [ObjectSystem] awake system forwards the config id to SubAttackSpeedBuffConfigEntity.Awake,
 * following the same pattern as the other config entities.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class SubAttackSpeedBuffConfigEntityAwakeSystem : AwakeSystem<SubAttackSpeedBuffConfigEntity, int>
    {
        public override void Awake(SubAttackSpeedBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }
}
