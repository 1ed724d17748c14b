using System;

namespace ETHotfix
{
	public abstract class LateUpdateSystem<T> : ILateUpdateSystem
	{
		public Type Type()
		{
			return typeof(T);
		}

		public void Run(object o)
		{
			this.LateUpdate((T)o);
		}

		public abstract void LateUpdate(T self);
	}
}
