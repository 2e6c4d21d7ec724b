// Stand-in for Stan's Assets' AndroidGoogleAnalytics: records the views, events and timings the
// game sends. Nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	/// <summary>Screen names sent.</summary>
	public readonly List<string> Views = new List<string>();
	/// <summary>Events sent, as "category|action|label".</summary>
	public readonly List<string> Events = new List<string>();
	/// <summary>Timings sent, as "name=value".</summary>
	public readonly List<string> Timings = new List<string>();

	public void StartTracking()
	{
	}

	public void SetTrackerID(string trackerId)
	{
	}

	public void SendView(string screen)
	{
		Views.Add(screen);
	}

	public void SendEvent(string category, string action, string label)
	{
		Events.Add(category + "|" + action + "|" + label);
	}

	public void SendTiming(string name, long value)
	{
		Timings.Add(name + "=" + value);
	}
}
