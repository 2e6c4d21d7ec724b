// Stand-in for Stan's Assets' GoogleCloudMessageService (push notifications through OneSignal):
// notes the start and passes on the notifications the host makes arrive.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService>
{
	/// <summary>A notification arrived: message, additional data, whether the game was active.</summary>
	public static event Action<string, Dictionary<string, object>, bool> ActionGameThriveNotificationReceived;

	public bool IsInited { get; private set; }

	static GoogleCloudMessageService()
	{
		HostLoop.OnReset += () => ActionGameThriveNotificationReceived = null;
	}

	public void InitOneSignalNotifications()
	{
		IsInited = true;
	}

	/// <summary>Host: a push notification arrives now.</summary>
	public void HostReceiveNotification(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		if (ActionGameThriveNotificationReceived != null)
			ActionGameThriveNotificationReceived(message, additionalData, isActive);
	}
}
