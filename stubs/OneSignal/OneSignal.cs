// Stand-in for the OneSignal push-notification SDK: records the tags the game sends. Nothing is
// sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal
{
	/// <summary>Tags sent, as "key=value", in order.</summary>
	public static readonly List<string> Tags = new List<string>();

	static OneSignal()
	{
		HostLoop.OnReset += () => Tags.Clear();
	}

	public static void SendTag(string key, string value)
	{
		Tags.Add(key + "=" + value);
	}
}
