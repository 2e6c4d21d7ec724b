// Stand-in for Stan's Assets' AndroidTwitterManager (Twitter on Android): signed out until an
// AuthenticateUser the host lets through; answers posts one frame later.
// Nothing is sent anywhere.
using System;
using UnityEngine;

public class AndroidTwitterManager : SA_Singleton<AndroidTwitterManager>
{
	/// <summary>Raised one frame after Post: succeeded when signed in and HostPostSucceeds.</summary>
	public event Action<TWResult> OnPostingCompleteAction;

	// Host settings
	/// <summary>AuthenticateUser signs the player in (one frame later) only when true.</summary>
	public bool HostCanLogin;
	/// <summary>A post made while signed in succeeds.</summary>
	public bool HostPostSucceeds = true;

	public bool IsAuthed { get; private set; }

	public void Init()
	{
	}

	public void AuthenticateUser()
	{
		HostLoop.Later(() =>
		{
			if (HostCanLogin)
				IsAuthed = true;
		});
	}

	public void Post(string status, Texture2D texture)
	{
		HostLoop.Later(() =>
		{
			if (OnPostingCompleteAction != null)
				OnPostingCompleteAction(new TWResult(IsAuthed && HostPostSucceeds));
		});
	}
}

/// <summary>Result of a Twitter request.</summary>
public class TWResult
{
	public bool IsSucceeded { get; private set; }

	public TWResult(bool succeeded)
	{
		IsSucceeded = succeeded;
	}
}
