/*
 * Scans its own assembly by reflection and creates one instance of every non-abstract ObjectSystem
 * class, grouped by the component type its Type method returns. It also creates one instance of
 * every Event class, grouped by event id. Add registers a component and queues its id for Start,
 * Update and FixedUpdate only where a matching system exists. Update first drains pending Starts
 * and then runs the update systems. Awake calls come straight from callers and run every matching
 * system without catching exceptions.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ETModel;

namespace ETHotfix
{
	public sealed class EventSystem
	{
		private readonly Dictionary<long, Component> allComponents = new Dictionary<long, Component>();

		private readonly Dictionary<Type, List<object>> systems = new Dictionary<Type, List<object>>();

		private readonly Dictionary<string, List<AEvent>> allEvents = new Dictionary<string, List<AEvent>>();

		private Queue<long> starts = new Queue<long>();

		private readonly List<long> updates = new List<long>();

		private readonly List<long> fixedUpdates = new List<long>();

		public EventSystem()
		{
			foreach (Type type in typeof(EventSystem).Assembly.GetTypes())
			{
				if (type.IsAbstract)
				{
					continue;
				}

				if (type.GetCustomAttribute<ObjectSystemAttribute>() != null)
				{
					object obj = Activator.CreateInstance(type);
					// Each system class needs a public parameterless method named Type; otherwise
					// GetMethod returns null and construction throws.
					Type componentType = (Type)type.GetMethod("Type").Invoke(obj, null);
					if (!this.systems.TryGetValue(componentType, out List<object> list))
					{
						this.systems[componentType] = list = new List<object>();
					}
					list.Add(obj);
				}

				// A class with several Event attributes gets a separate instance for each id.
				foreach (EventAttribute attribute in type.GetCustomAttributes<EventAttribute>())
				{
					if (!this.allEvents.TryGetValue(attribute.Type, out List<AEvent> list))
					{
						this.allEvents[attribute.Type] = list = new List<AEvent>();
					}
					list.Add((AEvent)Activator.CreateInstance(type));
				}
			}
		}

		/// <summary>
		/// Lookup uses the exact runtime type, so a system registered for a base component type
		/// isn't found for a subclass.
		/// </summary>
		private IEnumerable<S> Systems<S>(Type type)
		{
			if (!this.systems.TryGetValue(type, out List<object> list))
			{
				yield break;
			}
			foreach (object o in list)
			{
				if (o is S s)
				{
					yield return s;
				}
			}
		}

		private bool Has<S>(Type type)
		{
			foreach (S _ in this.Systems<S>(type))
			{
				return true;
			}
			return false;
		}

		public void Add(Component component)
		{
			this.allComponents[component.InstanceId] = component;
			Type type = component.GetType();
			if (this.Has<IStartSystem>(type))
			{
				this.starts.Enqueue(component.InstanceId);
			}
			if (this.Has<IUpdateSystem>(type))
			{
				this.updates.Add(component.InstanceId);
			}
			if (this.Has<IFixedUpdateSystem>(type))
			{
				this.fixedUpdates.Add(component.InstanceId);
			}
		}

		public void Remove(long instanceId)
		{
			// Only the map entry is removed. Queued and listed ids are dropped lazily when the
			// lookup fails.
			this.allComponents.Remove(instanceId);
		}

		public void Awake(Component component)
		{
			foreach (IAwake system in this.Systems<IAwake>(component.GetType()))
			{
				system.Run(component);
			}
		}

		public void Awake<A>(Component component, A a)
		{
			foreach (IAwake<A> system in this.Systems<IAwake<A>>(component.GetType()))
			{
				system.Run(component, a);
			}
		}

		public void Awake<A, B>(Component component, A a, B b)
		{
			foreach (IAwake<A, B> system in this.Systems<IAwake<A, B>>(component.GetType()))
			{
				system.Run(component, a, b);
			}
		}

		private void Start()
		{
			Queue<long> queue = this.starts;
			// The queue is swapped out before draining, so a component added during a Start waits
			// until the next Update.
			this.starts = new Queue<long>();
			while (queue.Count > 0)
			{
				long instanceId = queue.Dequeue();
				if (!this.allComponents.TryGetValue(instanceId, out Component component))
				{
					continue;
				}
				foreach (IStartSystem system in this.Systems<IStartSystem>(component.GetType()))
				{
					try
					{
						system.Run(component);
					}
					catch (Exception e)
					{
						// The exception is logged, and the remaining systems and components still
						// run.
						Log.Error(e);
					}
				}
			}
		}

		private void Run<S>(List<long> ids, Action<S, Component> run)
		{
			for (int i = 0; i < ids.Count; i++)
			{
				if (!this.allComponents.TryGetValue(ids[i], out Component component))
				{
					// Decrementing i keeps the loop on the element that shifted into this slot.
					ids.RemoveAt(i--);
					continue;
				}
				foreach (S system in this.Systems<S>(component.GetType()))
				{
					try
					{
						run(system, component);
					}
					catch (Exception e)
					{
						Log.Error(e);
					}
				}
			}
		}

		public void Update()
		{
			// A component added since the last frame gets its Start before its first Update.
			this.Start();
			this.Run<IUpdateSystem>(this.updates, (s, c) => s.Run(c));
		}

		public void FixedUpdate()
		{
			this.Run<IFixedUpdateSystem>(this.fixedUpdates, (s, c) => s.Run(c));
		}

		public void Run(string type)
		{
			if (!this.allEvents.TryGetValue(type, out List<AEvent> events))
			{
				return;
			}
			foreach (AEvent aEvent in events)
			{
				// Handlers run in discovery order, and exceptions are not caught here.
				aEvent.Handle();
			}
		}
	}
}
