/*
 * Keeps a dictionary for lookup and a list of the keys in insertion order, so FirstKey and
 * FirstValue give the oldest entry still present.
 */
using System.Collections.Generic;

namespace ETModel
{
	/// <summary>
	/// 按加入顺序排队的字典
	/// </summary>
	public class QueueDictionary<T, K>
	{
		private readonly List<T> list = new List<T>();
		private readonly Dictionary<T, K> dictionary = new Dictionary<T, K>();

		public void Enqueue(T t, K k)
		{
			this.list.Add(t);
			this.dictionary.Add(t, k);
		}

		public bool Remove(T t)
		{
			if (!this.dictionary.Remove(t))
			{
				return false;
			}
			// This runs only when the dictionary held the key. List.Remove scans linearly.
			this.list.Remove(t);
			return true;
		}

		public bool ContainsKey(T t)
		{
			return this.dictionary.ContainsKey(t);
		}

		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		public T FirstKey
		{
			get
			{
				// On an empty queue, indexing element 0 throws ArgumentOutOfRangeException.
				return this.list[0];
			}
		}

		public K FirstValue
		{
			get
			{
				return this.dictionary[this.list[0]];
			}
		}

		public void Clear()
		{
			this.list.Clear();
			this.dictionary.Clear();
		}
	}
}
