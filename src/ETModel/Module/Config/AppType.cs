using System;

namespace ETModel
{
	/// <summary>
	/// 进程类型, 配置表用它标明给谁加载
	/// </summary>
	[Flags]
	public enum AppType
	{
		// 客户端Hotfix层
		ClientH = 1 << 29,
	}
}
