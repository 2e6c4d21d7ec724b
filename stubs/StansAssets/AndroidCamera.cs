// Stand-in for Stan's Assets' AndroidCamera (the phone's gallery): answers the game's saves one
// frame later as the host sets. Nothing is written.
using System;
using UnityEngine;

public class AndroidCamera : SA_Singleton<AndroidCamera>
{
	/// <summary>Raised one frame after SaveImageToGallery.</summary>
	public event Action<GallerySaveResult> OnImageSaved;

	/// <summary>Host setting: a save succeeds.</summary>
	public bool HostSaveSucceeds = true;

	public void SaveImageToGallery(Texture2D image, string name)
	{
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
