namespace ETHotfix
{
	/// <summary>
	/// Seat i reads YPosArr[i]: seat 0 is 600, seat 5 is 100. Only indices 0 to 5 are valid.
	/// </summary>
	public static class CommonValue
	{
		/// <summary>
		/// 怪物六个座位的y坐标(区域内): 0号座位在最前面(最下面, 靠近英雄), 5号在最后(最上面), 新怪从5号进场往前走
		/// </summary>
		public static readonly float[] YPosArr = { 600f, 500f, 400f, 300f, 200f, 100f };
	}
}
