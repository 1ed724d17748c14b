namespace ETHotfix
{
	/// <summary>
	/// 深拷贝: 写成JSON再读回来
	/// </summary>
	public static class DeepCopyHelper
	{
		public static T DeepCopyByJson<T>(T obj)
		{
			return JsonHelper.Clone(obj);
		}
	}
}
