using System;

namespace ETModel
{
	/// <summary>
	/// 进程类型, 配置表用它标明给谁加载
	/// </summary>
	[Flags]
	public enum AppType
	{
		None = 0,
		Manager = 1,
		Realm = 1 << 1,
		Gate = 1 << 2,
		Http = 1 << 3,
		DB = 1 << 4,
		Location = 1 << 5,
		Map = 1 << 6,

		Robot = 1 << 27,
		Benchmark = 1 << 28,
		// 客户端Hotfix层
		ClientH = 1 << 29,
		// 客户端Model层
		ClientM = 1 << 30,

		AllServer = Manager | Realm | Gate | Http | DB | Location | Map,
	}
}
