// Stand-in for the analytics service (GoogleAnalyticsV4, EventHitBuilder): each hit is recorded and
// printed as "category / action"; nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public class EventHitBuilder {

	internal string Category, Action;

	public EventHitBuilder SetEventCategory (string eventCategory) { Category = eventCategory; return this; }
	public EventHitBuilder SetEventAction (string eventAction) { Action = eventAction; return this; }
}

public class GoogleAnalyticsV4 : MonoBehaviour {

	public static List<string> Hits = new List<string> ();

	public void LogEvent (EventHitBuilder builder)
	{
		Hits.Add (builder.Category + " / " + builder.Action);
		Debug.Log ("[Analytics] " + builder.Category + " / " + builder.Action);
	}
}
