/*
 * A typed update system: Run casts the object to T and calls Update.
 */
using System;

namespace ETHotfix
{
	public abstract class UpdateSystem<T> : IUpdateSystem
	{
		public Type Type()
		{
			return typeof(T);
		}

		public void Run(object o)
		{
			this.Update((T)o);
		}

		public abstract void Update(T self);
	}
}
