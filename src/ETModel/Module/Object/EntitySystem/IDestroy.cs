/*
 * A destroy system exposes its Type and a Run over an object.
 */
using System;

namespace ETHotfix
{
	public interface IDestroySystem
	{
		Type Type();
		void Run(object o);
	}
}
