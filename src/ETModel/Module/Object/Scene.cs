/*
 * A sealed entity used as the root scene, with no members of its own.
 */
namespace ETHotfix
{
	public sealed class Scene : Entity
	{
	}
}
