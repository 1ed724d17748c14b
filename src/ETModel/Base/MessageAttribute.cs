/*
 * A class attribute that takes an opcode; the constructor keeps nothing from it.
 */
using System;

namespace ETModel
{
	[AttributeUsage(AttributeTargets.Class)]
	public class MessageAttribute : Attribute
	{
		public MessageAttribute(ushort opcode)
		{
		}
	}
}
