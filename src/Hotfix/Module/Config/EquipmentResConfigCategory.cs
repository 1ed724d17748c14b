/*
 * Declares the equipment config row and its ClientH-tagged category. Besides stat bonuses and a
 * SkillId, each row keeps Material, MatCount and TargetEquipment as raw strings, and their layout
 * is left to the reading code.
 */
using ETModel;

namespace ETHotfix
{
    [Config((int)(AppType.ClientH))]
    public class EquipmentResConfigCategory : ACategory<EquipmentResConfig>
    {
    }
    public class EquipmentResConfig: IConfig
    {
		public int Id { get;set; }
		public string EquimentName;
		public int Part;
		public string Material;
		public string MatCount;
		public string TargetEquipment;
		public int LevelUpPrice;
		public int MaxHP;
		public int Damage;
		public int Defence;
		public int AttackSpeed;
		public int CriticlePercent;
		public int CriticleDamage;
		public int SkillId;
    }
}
