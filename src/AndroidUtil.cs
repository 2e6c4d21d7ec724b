/*
 * Caches the activity that UnityPlayer exposes as currentActivity, reading it through JNI on first
 * access and reusing it afterwards.
 */
using UnityEngine;

public static class AndroidUtil {

	private static AndroidJavaObject activity, analyticsManager;

	/// <summary>
	/// Return the current Android activity
	/// </summary>
	public static AndroidJavaObject Activity
	{
		get 
		{
			if (activity == null)
			activity = GetActivity();
			return activity;
		}
	}

    private static AndroidJavaObject GetActivity()
	{
		// Only the class wrapper is disposed; the returned activity object is kept in the cache.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
		{
			return jc.GetStatic<AndroidJavaObject>("currentActivity");
		}
	}
}
