using System;
using System.Collections.Generic;
using System.Reflection;
using ETModel;

namespace ETHotfix
{
	[ObjectSystem]
	public class ConfigComponentAwakeSystem : AwakeSystem<ConfigComponent>
	{
		public override void Awake(ConfigComponent self)
		{
			self.Awake();
		}
	}

	/// <summary>
	/// 配置表: 找到所有标了[Config]且给ClientH的表类别, 加载后按行类型登记
	/// </summary>
	public class ConfigComponent : Component
	{
		private readonly Dictionary<Type, ACategory> allConfig = new Dictionary<Type, ACategory>();

		public void Awake()
		{
			this.allConfig.Clear();
			foreach (Type type in typeof(ConfigComponent).Assembly.GetTypes())
			{
				if (type.IsAbstract)
				{
					continue;
				}

				ConfigAttribute attribute = type.GetCustomAttribute<ConfigAttribute>(false);
				if (attribute == null || (attribute.Type & (int)AppType.ClientH) == 0)
				{
					continue;
				}

				if (!(Activator.CreateInstance(type) is ACategory category))
				{
					throw new Exception($"{type.Name} has [Config] but is not an ACategory");
				}
				category.BeginInit();
				this.allConfig[category.ConfigType] = category;
			}
		}

		/// <summary>按行类型和Id取一行, 没有这一行返回null</summary>
		public IConfig Get(Type type, int id)
		{
			return this.GetCategory(type).TryGet(id);
		}

		/// <summary>按行类型取全部行(文件中的顺序)</summary>
		public IConfig[] GetAll(Type type)
		{
			return this.GetCategory(type).GetAll();
		}

		private ACategory GetCategory(Type type)
		{
			if (!this.allConfig.TryGetValue(type, out ACategory category))
			{
				throw new Exception($"ConfigComponent not found key: {type.FullName}");
			}
			return category;
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}
			base.Dispose();
			this.allConfig.Clear();
		}
	}
}
