/*
 * An extension check that treats a null component and a disposed one alike.
 */
namespace ETHotfix
{
	public static class ComponentHelper
	{
		/// <summary>空引用或已经释放</summary>
		public static bool IsEmptyOrDisposed(this Component component)
		{
			return component == null || component.IsDisposed;
		}
	}
}
