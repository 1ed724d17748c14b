/*
 * Fixed-update system contract: reports a Type and runs on an object.
 */
using System;

namespace ETHotfix
{
	public interface IFixedUpdateSystem
	{
		Type Type();
		void Run(object o);
	}
}
