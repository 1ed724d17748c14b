/*
 * A typed fixed-update system: Run casts the object to T and calls FixedUpdate.
 */
using System;

namespace ETHotfix
{
	public abstract class FixedUpdateSystem<T> : IFixedUpdateSystem
	{
		public Type Type()
		{
			return typeof(T);
		}

		public void Run(object o)
		{
			this.FixedUpdate((T)o);
		}

		public abstract void FixedUpdate(T self);
	}
}
