/*
 * Loads one config table. BeginInit clears the earlier contents and reads the text named after the
 * row type. It parses each non-empty line as a JSON object with JsonHelper and indexes the row
 * both by Id and in file order. TryGet gives null for an unknown id, and GetAll returns a new
 * array each call.
 */
using System;
using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
	/// <summary>
	/// 一张配置表
	/// </summary>
	public abstract class ACategory
	{
		public abstract Type ConfigType { get; }

		public abstract void BeginInit();

		public abstract IConfig TryGet(int id);

		public abstract IConfig[] GetAll();
	}

	/// <summary>
	/// 一张配置表: 从 res/Config/&lt;行类名&gt;.txt 读, 每行一个JSON对象
	/// </summary>
	public abstract class ACategory<T> : ACategory where T : IConfig
	{
		protected readonly Dictionary<int, IConfig> dict = new Dictionary<int, IConfig>();

		// 按文件中的顺序
		protected readonly List<IConfig> list = new List<IConfig>();

		public override Type ConfigType
		{
			get
			{
				return typeof(T);
			}
		}

		public override void BeginInit()
		{
			this.dict.Clear();
			this.list.Clear();

			string configStr = ConfigHelper.GetText(typeof(T).Name);
			foreach (string line in configStr.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				T t;
				try
				{
					t = JsonHelper.FromJson<T>(line);
				}
				catch (Exception e)
				{
					// The wrapped error names the row type and the raw line that failed.
					throw new Exception($"parser json fail: {typeof(T).Name}: {line}", e);
				}

				// A duplicate Id makes Dictionary.Add throw, which stops the load. Rows read
				// before that one stay in the table.
				this.dict.Add(t.Id, t);
				this.list.Add(t);
			}
		}

		public override IConfig TryGet(int id)
		{
			this.dict.TryGetValue(id, out IConfig config);
			return config;
		}

		public override IConfig[] GetAll()
		{
			return this.list.ToArray();
		}
	}
}
