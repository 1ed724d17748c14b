/*
 * IAwakeSystem reports a Type; the IAwake variants run on an object with zero to three typed
 * arguments.
 */
using System;

namespace ETHotfix
{
	public interface IAwakeSystem
	{
		Type Type();
	}

	public interface IAwake
	{
		void Run(object o);
	}

	public interface IAwake<A>
	{
		void Run(object o, A a);
	}

	public interface IAwake<A, B>
	{
		void Run(object o, A a, B b);
	}
	
	public interface IAwake<A, B, C> 
	{
		void Run(object o, A a, B b, C c);
	}
}
