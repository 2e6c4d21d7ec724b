// Stand-in for the Everyplay SDK (gameplay video recording and sharing): keeps the recording state
// the game sets and the metadata it attaches; the video window it opens closes one frame later,
// after reporting an upload. Nothing is recorded or sent.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
	/// <summary>Raised one frame after the window opens, with the video id.</summary>
	public static event Action<int> UploadDidComplete;
	/// <summary>Raised one frame after the window opens (after UploadDidComplete).</summary>
	public static event Action WasClosed;

	public static bool IsRecording { get; private set; }
	public static bool IsPaused { get; private set; }
	/// <summary>Recordings started and then stopped.</summary>
	public static int Recordings { get; private set; }
	public static bool SingleCoreDevicesDisabled { get; private set; }
	/// <summary>Times the window opened (PlayLastRecording, ShowSharingModal).</summary>
	public static int WindowsShown { get; private set; }
	public static readonly Dictionary<string, object> Metadata = new Dictionary<string, object>();

	private static int lastVideoId;

	static Everyplay()
	{
		HostLoop.OnReset += Clear;
	}

	private static void Clear()
	{
		UploadDidComplete = null;
		WasClosed = null;
		IsRecording = false;
		IsPaused = false;
		Recordings = 0;
		SingleCoreDevicesDisabled = false;
		WindowsShown = 0;
		Metadata.Clear();
		lastVideoId = 0;
	}

	public static void StartRecording()
	{
		IsRecording = true;
		IsPaused = false;
	}

	public static void StopRecording()
	{
		if (IsRecording)
			Recordings++;
		IsRecording = false;
		IsPaused = false;
	}

	public static void PauseRecording()
	{
		if (IsRecording)
			IsPaused = true;
	}

	public static void ResumeRecording()
	{
		IsPaused = false;
	}

	public static void SetDisableSingleCoreDevices(bool disable)
	{
		SingleCoreDevicesDisabled = disable;
	}

	public static void SetMetadata(string key, object value)
	{
		Metadata[key] = value;
	}

	public static void PlayLastRecording()
	{
		OpenWindow();
	}

	public static void ShowSharingModal()
	{
		OpenWindow();
	}

	private static void OpenWindow()
	{
		WindowsShown++;
		HostLoop.Later(() =>
		{
			if (UploadDidComplete != null)
				UploadDidComplete(++lastVideoId);
			if (WasClosed != null)
				WasClosed();
		});
	}
}
