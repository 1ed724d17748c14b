/*
 * Associates GObjects with their FUIs through a ConditionalWeakTable, which holds no strong
 * reference to the GObject key, so an entry goes away once its GObject is collected. Get casts
 * with as and returns null for a mismatched type; Remove returns the FUI it removed.
 */
using System.Runtime.CompilerServices;
using FairyGUI;

namespace ETHotfix
{
	/// <summary>
	/// GObject与挂在它上面的FUI之间的对应(不占用GObject.data, 那是游戏自己的数据, 如拖动的技能书)
	/// </summary>
	public static class GObjectHelper
	{
		private static readonly ConditionalWeakTable<GObject, FUI> fuis = new ConditionalWeakTable<GObject, FUI>();

		public static T Get<T>(this GObject self) where T : FUI
		{
			if (self != null && fuis.TryGetValue(self, out FUI fui))
			{
				return fui as T;
			}
			return null;
		}

		public static void Add(this GObject self, FUI fui)
		{
			if (self != null && fui != null)
			{
				fuis.AddOrUpdate(self, fui);
			}
		}

		/// <summary>
		/// 生成代码的写法 go.Add(this.self, this): 把fui挂到gObject上(gObject即go本身)
		/// </summary>
		public static void Add(this GObject self, GObject gObject, FUI fui)
		{
			// The receiver is ignored; only gObject is used.
			Add(gObject, fui);
		}

		public static FUI Remove(this GObject self)
		{
			if (self != null && fuis.TryGetValue(self, out FUI fui))
			{
				fuis.Remove(self);
				return fui;
			}
			return null;
		}
	}
}
