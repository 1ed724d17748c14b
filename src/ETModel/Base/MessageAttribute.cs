using System;

namespace ETModel
{
	[AttributeUsage(AttributeTargets.Class)]
	public class MessageAttribute : Attribute
	{
		public ushort Opcode { get; }

		public MessageAttribute(ushort opcode)
		{
			this.Opcode = opcode;
		}
	}
}
