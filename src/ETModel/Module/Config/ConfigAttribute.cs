/*
 * Marks a config category class with a bit mask of the app types that should load it.
 */
using System;

namespace ETHotfix
{
	/// <summary>
	/// 标在配置表类别(ACategory)上, Type是要加载它的AppType
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ConfigAttribute : Attribute
	{
		public int Type { get; }

		public ConfigAttribute(int type)
		{
			this.Type = type;
		}
	}
}
