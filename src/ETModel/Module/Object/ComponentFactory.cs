/*
 * Creates components. Fetch instantiates the type, records the pool flag and the parent, and
 * registers the component with the event system. The public methods then run the matching awake
 * system with zero, one or two arguments. The Create variants pass no parent, and CreateEntity is
 * the one-argument form for a type known only at runtime.
 */
using System;

namespace ETHotfix
{
	public static class ComponentFactory
	{
		private static T Fetch<T>(Component parent, bool fromPool) where T : Component
		{
			return (T)Fetch(typeof(T), parent, fromPool);
		}

		private static Component Fetch(Type type, Component parent, bool fromPool)
		{
			// The true argument allows a non-public parameterless constructor, such as the
			// protected one that Component gives its subclasses.
			Component component = (Component)Activator.CreateInstance(type, true);
			component.IsFromPool = fromPool;
			component.Parent = parent;
			// Registration happens before Awake, so the awake system receives a component that is
			// already registered and not disposed.
			Game.EventSystem.Add(component);
			return component;
		}

		public static Component CreateWithParent<A>(Type type, Component parent, A a, bool fromPool = true)
		{
			Component component = Fetch(type, parent, fromPool);
			Game.EventSystem.Awake(component, a);
			return component;
		}

		public static T CreateWithParent<T>(Component parent, bool fromPool = true) where T : Component
		{
			T component = Fetch<T>(parent, fromPool);
			Game.EventSystem.Awake(component);
			return component;
		}

		public static T CreateWithParent<T, A>(Component parent, A a, bool fromPool = true) where T : Component
		{
			T component = Fetch<T>(parent, fromPool);
			Game.EventSystem.Awake(component, a);
			return component;
		}

		public static T CreateWithParent<T, A, B>(Component parent, A a, B b, bool fromPool = true) where T : Component
		{
			T component = Fetch<T>(parent, fromPool);
			Game.EventSystem.Awake(component, a, b);
			return component;
		}

		public static T Create<T>(bool fromPool = true) where T : Component
		{
			return CreateWithParent<T>(null, fromPool);
		}

		public static T Create<T, A>(A a, bool fromPool = true) where T : Component
		{
			return CreateWithParent<T, A>(null, a, fromPool);
		}

		public static T Create<T, A, B>(A a, B b, bool fromPool = true) where T : Component
		{
			return CreateWithParent<T, A, B>(null, a, b, fromPool);
		}

		public static Component CreateEntity<A>(Type type, A a, bool fromPool = true)
		{
			return CreateWithParent(type, null, a, fromPool);
		}
	}
}
