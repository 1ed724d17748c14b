/*
 * Declares the hero stat config row and its ClientH-tagged category, which adds nothing to
 * ACategory.
 */
using ETModel;

namespace ETHotfix
{
    [Config((int)(AppType.ClientH))]
    public class HeroResConfigCategory : ACategory<HeroResConfig>
    {
    }
    public class HeroResConfig: IConfig
    {
		public int Id { get;set; }
		public int Damage;
		public int Defence;
		public int AttackSpeed;
		public int CriticalPecent;
		public int CriticalDamage;
		public int HP;
    }
}
