/*
 * A marker attribute placed on system classes such as the update and awake systems.
 */
using System;

namespace ETModel
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ObjectSystemAttribute : Attribute
	{
	}
}
