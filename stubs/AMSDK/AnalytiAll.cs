// Stand-in for the AM plugin SDK's analytics (namespace AnalytiAll): events are printed to the console.
using UnityEngine;

namespace AnalytiAll
{
	public static class EventManager
	{
		public static void LogEvent(string eventName)
		{
			Debug.Log("Analytics: " + eventName);
		}
	}
}
