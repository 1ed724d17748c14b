/*
 * An event attribute naming an event type, which can be repeated on one class, and an event base
 * whose Handle simply calls Run.
 */
using System;

namespace ETHotfix
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class EventAttribute : Attribute
	{
		public string Type { get; }

		public EventAttribute(string type)
		{
			this.Type = type;
		}
	}

	public abstract class AEvent
	{
		public void Handle()
		{
			this.Run();
		}

		public abstract void Run();
	}
}
