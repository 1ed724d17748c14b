/*
 * Forwards the framework's awake step for each new BaseBuildingEntity to that entity's own Awake
 * method.
 */
using ETModel;

namespace ETHotfix
{
	[ObjectSystem]
	public class BaseBuildingEntityAwakeSystem : AwakeSystem<BaseBuildingEntity>
	{
		public override void Awake(BaseBuildingEntity self)
		{
            self.Awake();
		}
	}
}
