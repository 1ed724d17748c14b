/*
 * Declares the per-id MaxExp config row and its ClientH-tagged category.
 */
using ETModel;

namespace ETHotfix
{
    [Config((int)(AppType.ClientH))]
    public class SkillMaxExpConfigCategory : ACategory<SkillMaxExpConfig>
    {
    }
    public class SkillMaxExpConfig: IConfig
    {
		public int Id { get;set; }
		public int MaxExp;
    }
}
