/*
 * Declares the material config row, a name plus an area index, and its ClientH-tagged category.
 */
using ETModel;

namespace ETHotfix
{
    [Config((int)(AppType.ClientH))]
    public class MaterialResConfigCategory : ACategory<MaterialResConfig>
    {
    }
    public class MaterialResConfig: IConfig
    {
		public int Id { get;set; }
		public string MatName;
		public int AreaIndex;
    }
}
