// Stand-in for Stan's Assets' Google Play services (GooglePlayConnection, GooglePlayManager):
// disconnected until a Connect the host lets through; records the scores, achievements and
// screens the game sends. Nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	/// <summary>Host setting: Connect ends connected (one frame later) only when true.</summary>
	public bool HostCanConnect;

	private static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	static GooglePlayConnection()
	{
		HostLoop.OnReset += () => state = GPConnectionState.STATE_DISCONNECTED;
	}

	public static GPConnectionState State
	{
		get { return state; }
	}

	public void Connect()
	{
		if (state == GPConnectionState.STATE_CONNECTED)
			return;
		state = GPConnectionState.STATE_CONNECTING;
		HostLoop.Later(() =>
		{
			state = HostCanConnect ? GPConnectionState.STATE_CONNECTED : GPConnectionState.STATE_DISCONNECTED;
		});
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	/// <summary>Scores sent, as "leaderboardId=score".</summary>
	public readonly List<string> Scores = new List<string>();
	/// <summary>Achievement ids unlocked, in order.</summary>
	public readonly List<string> Achievements = new List<string>();
	/// <summary>Screens opened: "leaderboards", "achievements".</summary>
	public readonly List<string> ShownUI = new List<string>();

	public void SubmitScore(string leaderboardId, long score)
	{
		Scores.Add(leaderboardId + "=" + score);
	}

	public void UnlockAchievement(string achievementId)
	{
		Achievements.Add(achievementId);
	}

	public void ShowLeaderBoardsUI()
	{
		ShownUI.Add("leaderboards");
	}

	public void ShowAchievementsUI()
	{
		ShownUI.Add("achievements");
	}
}
