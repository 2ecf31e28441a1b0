// Stands in for the Unity engine: Debug, the log. Messages go to standard error, one line each,
// errors marked "[Error]".
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message ?? "Null");
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("[Error] " + (message ?? "Null"));
		}
	}
}
