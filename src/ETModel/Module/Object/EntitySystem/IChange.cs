/*
 * A change system reports its Type and runs on an untyped object.
 */
using System;

namespace ETHotfix
{
	public interface IChangeSystem
	{
		Type Type();
		void Run(object o);
	}
}
