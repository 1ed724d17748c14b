using System;

namespace ETHotfix
{
	public abstract class DestroySystem<T> : IDestroySystem
	{
		public Type Type()
		{
			return typeof(T);
		}

		public void Run(object o)
		{
			this.Destroy((T)o);
		}

		public abstract void Destroy(T self);
	}
}
