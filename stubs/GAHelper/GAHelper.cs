// Stands in for the analytics service: events are logged and kept in loggedEvents, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Overloads join their arguments with " / " into one entry; LogTiming puts the interval last, and
/// LogRichEvent joins its parameters with commas.
/// </summary>
public static class GAHelper
{
	public static readonly List<string> loggedEvents = new List<string> ();

	static void Log (string text)
	{
		loggedEvents.Add (text);
		Debug.Log ("Analytics: " + text);
	}

	public static void LogEvent (string category, string action) { Log (category + " / " + action); }
	public static void LogEvent (string category, string action, string label) { Log (category + " / " + action + " / " + label); }
	public static void LogEvent (string category, string action, object label, long value) { Log (category + " / " + action + " / " + label + " / " + value); }
	public static void LogRichEvent (string eventName, params string[] parameters) { Log (eventName + " " + string.Join (", ", parameters)); }
	public static void LogTiming (string category, float interval, string name, string label) { Log (category + " / " + name + " / " + label + " / " + interval); }
}
