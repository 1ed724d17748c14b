/*
 * A component that owns at most one component per concrete type. Adding checks for an existing
 * entry first, and components it creates inherit the entity's pool flag. Disposal disposes every
 * owned component, logging any exception so the remaining ones still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ETHotfix
{
	public class Entity : Component
	{
		private readonly Dictionary<Type, Component> componentDict = new Dictionary<Type, Component>();

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			base.Dispose();

			// Iterates over a copy, because each component's Dispose calls RemoveDisposed on this
			// entity, which removes its entry.
			foreach (Component component in this.componentDict.Values.ToArray())
			{
				try
				{
					component.Dispose();
				}
				catch (Exception e)
				{
					ETModel.Log.Error(e);
				}
			}

			this.componentDict.Clear();
		}

		public virtual Component AddComponent(Component component)
		{
			// Keyed by the runtime type, so an instance of a subclass is found only by asking for
			// that subclass.
			Type type = component.GetType();
			this.CheckAdd(type);
			// Only this overload sets Parent itself; the factory overloads pass this entity as the
			// parent when they create the component.
			component.Parent = this;
			this.componentDict.Add(type, component);
			return component;
		}

		public virtual K AddComponent<K>() where K : Component, new()
		{
			this.CheckAdd(typeof(K));
			K component = ComponentFactory.CreateWithParent<K>(this, this.IsFromPool);
			this.componentDict.Add(typeof(K), component);
			return component;
		}

		public virtual K AddComponent<K, P1, P2>(P1 p1, P2 p2) where K : Component, new()
		{
			this.CheckAdd(typeof(K));
			K component = ComponentFactory.CreateWithParent<K, P1, P2>(this, p1, p2, this.IsFromPool);
			this.componentDict.Add(typeof(K), component);
			return component;
		}

		private void CheckAdd(Type type)
		{
			if (this.componentDict.ContainsKey(type))
			{
				throw new Exception($"AddComponent, component already exist, id: {this.Id}, component: {type.Name}");
			}
		}

		public virtual void RemoveComponent<K>() where K : Component
		{
			this.RemoveComponent(typeof(K));
		}

		public virtual void RemoveComponent(Type type)
		{
			if (this.IsDisposed)
			{
				return;
			}

			if (!this.componentDict.TryGetValue(type, out Component component))
			{
				return;
			}

			// The entry is removed before Dispose, so RemoveDisposed finds nothing left to remove.
			this.componentDict.Remove(type);
			component.Dispose();
		}

		internal void RemoveDisposed(Component component)
		{
			if (this.componentDict.TryGetValue(component.GetType(), out Component c) && c == component)
			{
				this.componentDict.Remove(component.GetType());
			}
		}

		public K GetComponent<K>() where K : Component
		{
			return this.GetComponent(typeof(K)) as K;
		}

		public Component GetComponent(Type type)
		{
			this.componentDict.TryGetValue(type, out Component component);
			return component;
		}
	}
}
