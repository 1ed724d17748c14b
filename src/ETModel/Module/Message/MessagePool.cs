using System;

namespace ETHotfix
{
	/// <summary>
	/// Where the message parsers get their instances. As in ET's hotfix layer, Fetch always makes a new one and
	/// Recycle keeps nothing: a message read from the wire may still be held by whoever received it, so reusing it would
	/// overwrite data in use.
	/// </summary>
	public class MessagePool
	{
		public static MessagePool Instance { get; } = new MessagePool();

		public object Fetch(Type type)
		{
			return Activator.CreateInstance(type);
		}

		public void Recycle(object obj)
		{
		}
	}
}
