/*
 * Update system contract: a Type and a Run taking an object.
 */
using System;

namespace ETHotfix
{
	public interface IUpdateSystem
	{
		Type Type();
		void Run(object o);
	}
}
