// Stand-in for Stan's Assets' AndroidCamera (the phone's gallery): records the images the game
// saves and answers one frame later as the host sets. Nothing is written.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidCamera : SA_Singleton<AndroidCamera>
{
	/// <summary>Raised one frame after SaveImageToGallery.</summary>
	public event Action<GallerySaveResult> OnImageSaved;

	/// <summary>Host setting: a save succeeds.</summary>
	public bool HostSaveSucceeds = true;

	/// <summary>Names of the images the game saved.</summary>
	public readonly List<string> SavedImages = new List<string>();

	public void SaveImageToGallery(Texture2D image, string name)
	{
		SavedImages.Add(name);
		HostLoop.Later(() =>
		{
			if (OnImageSaved != null)
				OnImageSaved(new GallerySaveResult(HostSaveSucceeds));
		});
	}
}

/// <summary>Result of saving an image to the gallery.</summary>
public class GallerySaveResult
{
	public bool IsSucceeded { get; private set; }

	public GallerySaveResult(bool succeeded)
	{
		IsSucceeded = succeeded;
	}
}
