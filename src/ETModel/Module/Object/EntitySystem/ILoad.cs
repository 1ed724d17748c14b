/*
 * Load system contract: Type() plus Run on an object argument.
 */
using System;

namespace ETHotfix
{
	public interface ILoadSystem
	{
		Type Type();
		void Run(object o);
	}
}
