// Stand-in for Stan's Assets' AndroidSocialGate (the Android share sheet): records what the game
// shares. Nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidSocialGate
{
	/// <summary>Shares started, as "caption|message|packageNamePattern".</summary>
	public static readonly List<string> Shares = new List<string>();

	static AndroidSocialGate()
	{
		HostLoop.OnReset += () => Shares.Clear();
	}

	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
	{
		Shares.Add(caption + "|" + message + "|" + packageNamePattern);
	}
}
