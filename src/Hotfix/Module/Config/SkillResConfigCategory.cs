/*
 * Declares the skill text config row, holding two names and a description, and its ClientH-tagged
 * category.
 */
using ETModel;

namespace ETHotfix
{
    [Config((int)(AppType.ClientH))]
    public class SkillResConfigCategory : ACategory<SkillResConfig>
    {
    }
    public class SkillResConfig: IConfig
    {
		public int Id { get;set; }
		public string SkillName;
		public string DisplayName;
		public string Desc;
    }
}
