/*
 * Holds a unit's integer stats keyed by NumericType value; a missing key reads as 0. Setting one
 * of a stat's five part keys stores it and then recomputes the final value at key/10. Each store
 * that changes a value calls that key's listeners with (old, new), so setting a part can fire
 * listeners on both the part and the final.
 */
using System;
using System.Collections.Generic;

namespace ETModel
{
	/// <summary>
	/// 单位的数值: 最终值由 Base/Add/Pct/FinalAdd/FinalPct 五个部分算出(见NumericType),
	/// 任何一个部分被设置时重算最终值, 值变化时通知监听者(旧值, 新值)
	/// </summary>
	public class NumericComponent : ETHotfix.Component
	{
		public readonly Dictionary<int, int> NumericDic = new Dictionary<int, int>();

		private readonly Dictionary<int, Action<int, int>> numericActions = new Dictionary<int, Action<int, int>>();

		public int this[NumericType numericType]
		{
			get
			{
				return this.GetByKey((int)numericType);
			}
			set
			{
				this.Set(numericType, value);
			}
		}

		public int GetAsInt(NumericType numericType)
		{
			return this.GetByKey((int)numericType);
		}

		public float GetAsFloat(NumericType numericType)
		{
			return this.GetByKey((int)numericType);
		}

		public void Set(NumericType numericType, float value)
		{
			// Math.Round uses round-half-to-even by default: 2.5 becomes 2 and 3.5 becomes 4.
			this.Set(numericType, (int)Math.Round(value));
		}

		public void Set(NumericType numericType, int value)
		{
			int key = (int)numericType;
			this.Store(key, value);
			// Keys above Max are parts. For example, HPAdd 10012 / 10 gives 1001 (HP). A final key
			// set directly is only stored, and the next change to one of its parts recomputes it.
			if (key > (int)NumericType.Max)
			{
				this.Update(key / 10);
			}
		}

		/// <summary>监听一个值的变化, 回调参数为(旧值, 新值)</summary>
		public void AddNumericAction(NumericType numericType, Action<int, int> action)
		{
			int key = (int)numericType;
			this.numericActions.TryGetValue(key, out Action<int, int> actions);
			// When no listener exists yet, TryGetValue leaves actions null, and null + action is
			// just action.
			this.numericActions[key] = actions + action;
		}

		/// <summary>清空所有数值和监听</summary>
		public void ClearCache()
		{
			this.NumericDic.Clear();
			this.numericActions.Clear();
		}

		private int GetByKey(int key)
		{
			this.NumericDic.TryGetValue(key, out int value);
			return value;
		}

		private void Update(int final)
		{
			long bas = this.GetByKey(final * 10 + 1);
			long add = this.GetByKey(final * 10 + 2);
			long pct = this.GetByKey(final * 10 + 3);
			long finalAdd = this.GetByKey(final * 10 + 4);
			long finalPct = this.GetByKey(final * 10 + 5);
			// The math is done in long so intermediate products don't overflow, and integer
			// division truncates. Example: base 100, add 20, pct 50, finalAdd 10, finalPct 0 gives
			// (120*150/100 + 10)*100/100 = 190.
			long result = ((bas + add) * (100 + pct) / 100 + finalAdd) * (100 + finalPct) / 100;
			this.Store(final, (int)result);
		}

		private void Store(int key, int value)
		{
			int old = this.GetByKey(key);
			// The new value is written before the comparison, so listeners already see it in
			// NumericDic. Setting an absent key to 0 notifies no one, because the old value reads
			// as 0.
			this.NumericDic[key] = value;
			if (old == value)
			{
				return;
			}
			if (this.numericActions.TryGetValue(key, out Action<int, int> actions))
			{
				// Listeners run synchronously; an exception thrown by one reaches the caller of
				// Set.
				actions?.Invoke(old, value);
			}
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}
			base.Dispose();
			this.NumericDic.Clear();
			this.numericActions.Clear();
		}
	}
}
