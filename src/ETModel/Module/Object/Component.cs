/*
 * The base of every component. Each instance gets a nonzero id from a static counter, and a zero
 * InstanceId marks it as disposed. Dispose can be called repeatedly; it unregisters the component
 * from the event system, then detaches it from a parent entity.
 */
using System;
using ETModel;

namespace ETHotfix
{
	public abstract class Component : IDisposable
	{
		private static long idGenerator;

		public long InstanceId { get; private set; }

		public long Id { get; set; }

		public bool IsFromPool { get; set; }

		public bool IsDisposed
		{
			get
			{
				return this.InstanceId == 0;
			}
		}

		public Component Parent { get; set; }

		public Entity Entity
		{
			get
			{
				return this.Parent as Entity;
			}
		}

		protected Component()
		{
			this.InstanceId = ++idGenerator;
			// Id starts out equal to InstanceId but can be reassigned.
			this.Id = this.InstanceId;
		}

		public T GetParent<T>() where T : Component
		{
			return this.Parent as T;
		}

		public virtual void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			Game.EventSystem.Remove(this.InstanceId);
			this.InstanceId = 0;

			// 从父实体上移除
			this.Entity?.RemoveDisposed(this);
		}
	}
}
