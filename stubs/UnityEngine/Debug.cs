// Stand-in for Unity's Debug: prints to the console, as Unity's console shows it, and raises Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(object message, LogType type, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
			Application.Log(text, stackTrace, type);
		}

		/// <summary>
		/// Every call passes an empty stack trace to logMessageReceived and ignores context; Unity
		/// passes the caller's stack trace.
		/// </summary>
		public static void Log(object message) { Write(message, LogType.Log, ""); }
		public static void Log(object message, Object context) { Write(message, LogType.Log, ""); }
		public static void LogWarning(object message) { Write(message, LogType.Warning, ""); }
		public static void LogWarning(object message, Object context) { Write(message, LogType.Warning, ""); }
		public static void LogError(object message) { Write(message, LogType.Error, ""); }
		public static void LogError(object message, Object context) { Write(message, LogType.Error, ""); }

		public static void LogException(Exception exception)
		{
			string where = exception.StackTrace == null ? "" : exception.StackTrace.Split('\n')[0].Trim();
			string text = exception.GetType().Name + ": " + exception.Message;
			Console.WriteLine(text + (where == "" ? "" : "\n  " + where));
			Application.Log(text, exception.StackTrace ?? "", LogType.Exception);
		}
	}
}
