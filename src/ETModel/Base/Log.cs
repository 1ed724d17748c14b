/*
 * Routes log calls to Unity's console: Debug goes to Debug.Log, and both Error overloads go to
 * Debug.LogError, the exception one through ToString.
 */
using System;

namespace ETModel
{
	public static class Log
	{
		public static void Debug(string msg)
		{
			UnityEngine.Debug.Log(msg);
		}

		public static void Error(string msg)
		{
			UnityEngine.Debug.LogError(msg);
		}

		public static void Error(Exception e)
		{
			UnityEngine.Debug.LogError(e.ToString());
		}
	}
}
