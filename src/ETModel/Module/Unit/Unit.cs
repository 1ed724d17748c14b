namespace ETModel
{
	/// <summary>
	/// 逻辑单位: 英雄、怪物、基地的逻辑对象, 挂NumericComponent
	/// </summary>
	public sealed class Unit : ETHotfix.Entity
	{
	}
}
