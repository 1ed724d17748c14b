/*
 * A start system exposes a Type and runs against an object.
 */
using System;

namespace ETHotfix
{
	public interface IStartSystem
	{
		Type Type();
		void Run(object o);
	}
}
