/*
 * Declares the base-building config row and its category, tagged for the ClientH app type. The
 * empty category relies wholly on ACategory.
 */
using ETModel;

namespace ETHotfix
{
    [Config((int)(AppType.ClientH))]
    public class BaseBuildingConfigCategory : ACategory<BaseBuildingConfig>
    {
    }
    public class BaseBuildingConfig: IConfig
    {
		public int Id { get;set; }
		public int Level;
		public int Prize;
		/// <summary>
		/// Kept as a raw string; its layout is left to the code that reads it.
		/// </summary>
		public string AreaOpenList;
		public int WuDiCost;
		public int DelayCost;
		public int MaxHP;
		public int Defence;
    }
}
