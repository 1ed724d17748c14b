/*
 * Lets ETModel code create components by forwarding to ETHotfix.ComponentFactory, which fetches,
 * registers and awakes them.
 */
namespace ETModel
{
	/// <summary>
	/// ETModel的名字, 创建仍由热更层的ComponentFactory完成
	/// </summary>
	public static class ComponentFactory
	{
		public static T Create<T>(bool fromPool = true) where T : ETHotfix.Component
		{
			return ETHotfix.ComponentFactory.Create<T>(fromPool);
		}
	}
}
