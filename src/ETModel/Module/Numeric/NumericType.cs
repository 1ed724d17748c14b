/*
 * Numbers every stat. Final stats are 1001 to 1011, and each has five part ids F*10+1 to F*10+5,
 * so HP 1001 owns 10011 to 10015. NumericComponent treats any key above Max as a part and divides
 * it by 10 to find its final. A final id therefore has to lie between 1000 and 9999: below 1000
 * its parts would fall under Max and be treated as finals.
 */
namespace ETModel
{
	/// <summary>
	/// 数值类型 (ET的数值方案)
	/// 每个最终值F(小于Max)由五个部分算出: Base=F*10+1, Add=F*10+2, Pct=F*10+3, FinalAdd=F*10+4, FinalPct=F*10+5
	/// final = ((base + add) * (100 + pct) / 100 + finalAdd) * (100 + finalPct) / 100
	/// </summary>
	public enum NumericType
	{
		/// <summary>
		/// Max is not a stat; it only marks the boundary between final ids and part ids.
		/// </summary>
		Max = 10000,

		// 生命值(当前血量)
		HP = 1001,
		/// <summary>
		/// 1001*10+1 = 10011, and 10011/10 = 1001 leads back to HP.
		/// </summary>
		HPBase = HP * 10 + 1,
		HPAdd = HP * 10 + 2,
		/// <summary>
		/// Pct is in percent points on (Base+Add). For example, 50 makes 200 into 300.
		/// </summary>
		HPPct = HP * 10 + 3,
		HPFinalAdd = HP * 10 + 4,
		/// <summary>
		/// FinalPct is applied last, after FinalAdd, so it also scales FinalAdd.
		/// </summary>
		HPFinalPct = HP * 10 + 5,

		// 最大生命值
		MaxHP = 1002,
		MaxHPBase = MaxHP * 10 + 1,
		MaxHPAdd = MaxHP * 10 + 2,
		MaxHPPct = MaxHP * 10 + 3,
		MaxHPFinalAdd = MaxHP * 10 + 4,
		MaxHPFinalPct = MaxHP * 10 + 5,

		// 攻击力
		Damage = 1003,
		DamageBase = Damage * 10 + 1,
		DamageAdd = Damage * 10 + 2,
		DamagePct = Damage * 10 + 3,
		DamageFinalAdd = Damage * 10 + 4,
		DamageFinalPct = Damage * 10 + 5,

		// 防御
		Defence = 1004,
		DefenceBase = Defence * 10 + 1,
		DefenceAdd = Defence * 10 + 2,
		DefencePct = Defence * 10 + 3,
		DefenceFinalAdd = Defence * 10 + 4,
		DefenceFinalPct = Defence * 10 + 5,

		// 攻击速度(每1000为1次/秒)
		AttackSpeed = 1005,
		/// <summary>
		/// A Base of 1000 with no other parts gives a final of 1000, one attack per second.
		/// </summary>
		AttackSpeedBase = AttackSpeed * 10 + 1,
		AttackSpeedAdd = AttackSpeed * 10 + 2,
		AttackSpeedPct = AttackSpeed * 10 + 3,
		AttackSpeedFinalAdd = AttackSpeed * 10 + 4,
		AttackSpeedFinalPct = AttackSpeed * 10 + 5,

		// 暴击率(百分比)
		CriticalHitPercent = 1006,
		CriticalHitPercentBase = CriticalHitPercent * 10 + 1,
		CriticalHitPercentAdd = CriticalHitPercent * 10 + 2,
		CriticalHitPercentPct = CriticalHitPercent * 10 + 3,
		CriticalHitPercentFinalAdd = CriticalHitPercent * 10 + 4,
		CriticalHitPercentFinalPct = CriticalHitPercent * 10 + 5,

		// 暴击伤害(百分比, 伤害*值/100)
		CriticalHitDamage = 1007,
		CriticalHitDamageBase = CriticalHitDamage * 10 + 1,
		CriticalHitDamageAdd = CriticalHitDamage * 10 + 2,
		CriticalHitDamagePct = CriticalHitDamage * 10 + 3,
		CriticalHitDamageFinalAdd = CriticalHitDamage * 10 + 4,
		CriticalHitDamageFinalPct = CriticalHitDamage * 10 + 5,

		// 攻速倍率(百分比, 100为原速): 怪物攻击计时按此倍率走, 减攻速buff从其Base减
		AttackSpeedRatio = 1008,
		/// <summary>
		/// With Base 100 and the other parts 0, the final is 100 (normal speed); lowering Base to
		/// 80 gives 80.
		/// </summary>
		AttackSpeedRatioBase = AttackSpeedRatio * 10 + 1,
		AttackSpeedRatioAdd = AttackSpeedRatio * 10 + 2,
		AttackSpeedRatioPct = AttackSpeedRatio * 10 + 3,
		AttackSpeedRatioFinalAdd = AttackSpeedRatio * 10 + 4,
		AttackSpeedRatioFinalPct = AttackSpeedRatio * 10 + 5,

		// 眩晕层数(大于0时不能攻击)
		HitDizzyLayer = 1009,
		/// <summary>
		/// With both Pct parts at 0, the final is simply Base+Add+FinalAdd, so counts like layers
		/// add up plainly.
		/// </summary>
		HitDizzyLayerBase = HitDizzyLayer * 10 + 1,
		HitDizzyLayerAdd = HitDizzyLayer * 10 + 2,
		HitDizzyLayerPct = HitDizzyLayer * 10 + 3,
		HitDizzyLayerFinalAdd = HitDizzyLayer * 10 + 4,
		HitDizzyLayerFinalPct = HitDizzyLayer * 10 + 5,

		// 等级
		Level = 1010,
		LevelBase = Level * 10 + 1,
		LevelAdd = Level * 10 + 2,
		LevelPct = Level * 10 + 3,
		LevelFinalAdd = Level * 10 + 4,
		LevelFinalPct = Level * 10 + 5,

		// 禁止平A的时间(大于0时英雄不平A)
		EnableAttackTime = 1011,
		EnableAttackTimeBase = EnableAttackTime * 10 + 1,
		EnableAttackTimeAdd = EnableAttackTime * 10 + 2,
		EnableAttackTimePct = EnableAttackTime * 10 + 3,
		EnableAttackTimeFinalAdd = EnableAttackTime * 10 + 4,
		EnableAttackTimeFinalPct = EnableAttackTime * 10 + 5,
	}
}
