// Stand-in for Stan's Assets' SPFacebook (Facebook on Android): signed out until a Login the host
// lets through; records the posts, scores and app requests the game sends and answers posts one
// frame later. Nothing is sent anywhere.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SPFacebook : SA_Singleton<SPFacebook>
{
	/// <summary>Raised one frame after PostImage: succeeded when signed in.</summary>
	public static event Action<FB_PostResult> OnPostingCompleteAction;

	// Host settings
	/// <summary>Login signs the player in (one frame later) only when true.</summary>
	public bool HostCanLogin;
	/// <summary>LoadLikes, while signed in, finds the page liked.</summary>
	public bool HostLikesPage;

	// What the game sent
	public readonly List<string> Posts = new List<string>();
	public readonly List<int> Scores = new List<int>();
	public readonly List<string> AppRequests = new List<string>();

	public bool IsLoggedIn { get; private set; }
	/// <summary>Empty while signed out.</summary>
	public string UserId { get; private set; } = "";

	private readonly List<string> likedPages = new List<string>();

	static SPFacebook()
	{
		HostLoop.OnReset += () => OnPostingCompleteAction = null;
	}

	public void Init()
	{
	}

	public void Login()
	{
		HostLoop.Later(() =>
		{
			if (HostCanLogin)
			{
				IsLoggedIn = true;
				UserId = "host-user";
			}
		});
	}

	public void PostImage(string message, Texture2D image)
	{
		Posts.Add(message);
		HostLoop.Later(() =>
		{
			if (OnPostingCompleteAction != null)
				OnPostingCompleteAction(new FB_PostResult(IsLoggedIn));
		});
	}

	public void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title)
	{
		AppRequests.Add(message);
	}

	public void LoadLikes(string userId, string pageId)
	{
		HostLoop.Later(() =>
		{
			if (IsLoggedIn && HostLikesPage && !likedPages.Contains(pageId))
				likedPages.Add(pageId);
		});
	}

	/// <summary>True once LoadLikes found the page liked.</summary>
	public bool IsUserLikesPage(string userId, string pageId)
	{
		return likedPages.Contains(pageId);
	}

	public void SubmitScore(int score)
	{
		Scores.Add(score);
	}

	/// <summary>The scores are the ones kept here, so there is nothing to load.</summary>
	public void LoadPlayerScores()
	{
	}

	/// <summary>The last score submitted, for the signed-in player; 0 otherwise.</summary>
	public int GetScoreByUserId(string userId)
	{
		if (IsLoggedIn && userId == UserId && Scores.Count > 0)
			return Scores[Scores.Count - 1];
		return 0;
	}
}

/// <summary>Result of a Facebook post.</summary>
public class FB_PostResult
{
	public bool IsSucceeded { get; private set; }

	public FB_PostResult(bool succeeded)
	{
		IsSucceeded = succeeded;
	}
}
