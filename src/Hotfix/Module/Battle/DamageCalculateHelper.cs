namespace ETHotfix
{
	/// <summary>
	/// 伤害计算: 防御按比例减伤
	/// </summary>
	public static class DamageCalculateHelper
	{
		/// <summary>
		/// 实际伤害 = 伤害 * 100 / (100 + 防御), 防御越高伤害越低; 正的伤害至少为1, 不是正数的伤害为0
		/// </summary>
		public static int CalculateDamage(int damage, int defence)
		{
			if (damage <= 0)
			{
				return 0;
			}
			if (defence < 0)
			{
				defence = 0;
			}
			// Widening to long keeps damage * 100 from overflowing. For example, damage 50 with
			// defence 25 gives 40.
			long result = (long)damage * 100 / (100 + defence);
			return result < 1 ? 1 : (int)result;
		}
	}
}
