/*
 * Deserialize system contract: a Type plus Run taking an untyped object.
 */
using System;

namespace ETHotfix
{
	public interface IDeserializeSystem
	{
		Type Type();
		void Run(object o);
	}
}
