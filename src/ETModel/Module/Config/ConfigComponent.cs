/*
 * On awake, creates every concrete config category in this component's assembly whose [Config]
 * mask includes ClientH, calls its BeginInit, and indexes it by its row type. A later category
 * with the same row type replaces an earlier one. Get and GetAll look up rows through that index.
 */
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
			foreach (Type type in typeof(ConfigComponent).Assembly.GetTypes())
			{
				if (type.IsAbstract)
				{
					continue;
				}

				ConfigAttribute attribute = type.GetCustomAttribute<ConfigAttribute>(false);
				// Type is tested as a bit mask, so a mask that holds ClientH alongside other bits
				// still passes.
				if (attribute == null || (attribute.Type & (int)AppType.ClientH) == 0)
				{
					continue;
				}

				ACategory category = (ACategory)Activator.CreateInstance(type);
				category.BeginInit();
				this.allConfig[category.ConfigType] = category;
			}
		}

		/// <summary>按行类型和Id取一行, 没有这一行返回null</summary>
		public IConfig Get(Type type, int id)
		{
			// An unregistered row type throws KeyNotFoundException from the dictionary, unlike a
			// missing id.
			return this.allConfig[type].TryGet(id);
		}

		/// <summary>按行类型取全部行(文件中的顺序)</summary>
		public IConfig[] GetAll(Type type)
		{
			return this.allConfig[type].GetAll();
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
