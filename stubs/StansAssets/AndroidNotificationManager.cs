// Stand-in for Stan's Assets' AndroidNotificationManager (local notifications): records the
// notifications the game schedules. Nothing is shown.
using System.Collections.Generic;
using UnityEngine;

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	/// <summary>Notifications scheduled, as "title|message|seconds".</summary>
	public readonly List<string> Notifications = new List<string>();

	public void ScheduleLocalNotification(string title, string message, int seconds)
	{
		Notifications.Add(title + "|" + message + "|" + seconds);
	}
}
