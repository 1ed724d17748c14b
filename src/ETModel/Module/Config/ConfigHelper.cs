/*
 * Loads config text by name and normalizes it so every returned line is non-blank; GetTextByName
 * makes the same call.
 */
using System;
using System.IO;

namespace ETModel
{
	/// <summary>
	/// 读配置文本: res/Config/&lt;名字&gt;.txt (程序目录下), 一行一条
	/// </summary>
	public static class ConfigHelper
	{
		private static string ConfigDirectory
		{
			get
			{
				return Path.Combine(AppContext.BaseDirectory, "res", "Config");
			}
		}

		public static string GetText(string key)
		{
			string path = Path.Combine(ConfigDirectory, key + ".txt");
			// 统一换行, 去掉空行(包括末尾的换行), 调用者可以直接按'\n'分行
			string text = File.ReadAllText(path);
			string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
			// Lines holding only whitespace count as blank; e.g. "a\r\n  \r\nb\r\n" becomes
			// "a\nb".
			return string.Join("\n", Array.FindAll(lines, line => line.Trim() != ""));
		}

		public static string GetTextByName(string name)
		{
			return GetText(name);
		}
	}
}
