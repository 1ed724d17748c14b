/*
 * A typed start system: Run casts the object to T and calls Start.
 */
using System;

namespace ETHotfix
{
	public abstract class StartSystem<T> : IStartSystem
	{
		public Type Type()
		{
			return typeof(T);
		}

		public void Run(object o)
		{
			this.Start((T)o);
		}

		public abstract void Start(T self);
	}
}
