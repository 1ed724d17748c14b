/*
 * Declares the unit config row, holding model name, base stats, icon path and price, and its
 * ClientH-tagged category.
 */
using ETModel;

namespace ETHotfix
{
    [Config((int)(AppType.ClientH))]
    public class UnitConfigCategory : ACategory<UnitConfig>
    {
    }
    public class UnitConfig: IConfig
    {
		public int Id { get;set; }
		public string ModelName;
		public int HpBase;
		public int MaxHpBase;
		public int MoveSpeed;
		public int AttackRangeBase;
		public int DamageBase;
		public int AttackSpeedBase;
		public string IconUrl;
		public int Price;
    }
}
