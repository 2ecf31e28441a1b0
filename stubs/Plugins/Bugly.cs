// Stands in for the Bugly crash-report SDK (BuglyAgent, LogSeverity; global namespace).
// Nothing is reported anywhere; log lines go to the console while debug mode is on.
using System;

public enum LogSeverity
{
	Log_Debug,
	Log_Info,
	LogInfo = Log_Info,
}

public static class BuglyAgent
{
	static bool debugMode;

	public static void ConfigDebugMode(bool enable)
	{
		debugMode = enable;
	}

	public static void InitWithAppId(string appId)
	{
	}

	public static void EnableExceptionHandler()
	{
	}

	public static void SetScene(int sceneId)
	{
	}

	public static void PrintLog(LogSeverity level, string format, params object[] args)
	{
		if (debugMode)
		{
			Console.WriteLine("[Bugly " + level + "] " + (args == null || args.Length == 0 ? format : string.Format(format, args)));
		}
	}

	public static void ReportException(Exception e, string message)
	{
		if (debugMode)
		{
			Console.WriteLine("[Bugly] " + message + ": " + e);
		}
	}
}
