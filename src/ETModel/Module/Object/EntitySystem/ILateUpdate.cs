/*
 * A late-update system gives its Type and runs on an untyped object.
 */
using System;

namespace ETHotfix
{
	public interface ILateUpdateSystem
	{
		Type Type();
		void Run(object o);
	}
}
