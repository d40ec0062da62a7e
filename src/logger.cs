/*
 * Mirrors every Unity log message into the Text on this object, each prefixed with real time since
 * start and its log type; Clear empties it.
 */
using UnityEngine;
using UnityEngine.UI;

public class logger : MonoBehaviour {
	Text t;

	void Awake () {
		t = GetComponent<Text> ();
		Application.logMessageReceived += Application_logMessageReceived;
	}

	void OnDestroy () {
		Application.logMessageReceived -= Application_logMessageReceived;
	}

	void Application_logMessageReceived (string condition, string stackTrace, LogType type)
	{
		t.text += "[" + Time.realtimeSinceStartup + "][" + type + "]: " + condition + "\n";
	}

	public void Clear ()
	{
		t.text = string.Empty;
	}
}
