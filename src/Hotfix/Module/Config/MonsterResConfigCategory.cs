/*
 * Declares the monster config row, with Count, DeadGoldPrize and combat stats, and its
 * ClientH-tagged category.
 */
using ETModel;

namespace ETHotfix
{
    [Config((int)(AppType.ClientH))]
    public class MonsterResConfigCategory : ACategory<MonsterResConfig>
    {
    }
    public class MonsterResConfig: IConfig
    {
		public int Id { get;set; }
		public string MonsterName;
		public int Level;
		public int Count;
		public int DeadGoldPrize;
		public int Damage;
		public int Defence;
		public int AttackSpeed;
		public int HP;
    }
}
