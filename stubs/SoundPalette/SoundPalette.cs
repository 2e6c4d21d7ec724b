// Stand-in for the SoundPalette plug-in (SoundPalette.PlaySound): sounds named "GROUP/name" or
// "GROUP/Random" are looked up among the clips the host registered and played; the name and
// volume of each sound played are kept in SoundPalette.Played.
using System.Collections.Generic;
using UnityEngine;

public static class SoundPalette
{
	/// <summary>One sound the game played.</summary>
	public struct PlayedSound
	{
		public string name;
		public float volume;
	}

	/// <summary>The sounds played since the last reset, in order.</summary>
	public static readonly List<PlayedSound> Played = new List<PlayedSound>();

	static readonly Dictionary<string, List<AudioClip>> groups = new Dictionary<string, List<AudioClip>>();

	static SoundPalette()
	{
		HostLoop.OnReset += Clear;
	}

	static void Clear()
	{
		Played.Clear();
		groups.Clear();
	}

	/// <summary>Adds a clip to a group; it then plays as "GROUP/clipname" (and can be picked by "GROUP/Random").</summary>
	public static void Register(string group, AudioClip clip)
	{
		List<AudioClip> clips;
		if (!groups.TryGetValue(group, out clips))
		{
			clips = new List<AudioClip>();
			groups[group] = clips;
		}
		clips.Add(clip);
	}

	public static void PlaySound(string name)
	{
		PlaySound(name, 1f, 1f, Vector3.zero);
	}

	public static void PlaySound(string name, float volume)
	{
		PlaySound(name, volume, 1f, Vector3.zero);
	}

	public static void PlaySound(string name, float volume, float pitch, Vector3 position)
	{
		AudioClip clip = Find(name);
		if (clip == null)
		{
			Debug.LogWarning("SoundPalette: no sound named '" + name + "'");
			return;
		}
		Played.Add(new PlayedSound { name = name, volume = volume });
	}

	static AudioClip Find(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		int slash = name.IndexOf('/');
		if (slash < 0) return null;

		List<AudioClip> clips;
		if (!groups.TryGetValue(name.Substring(0, slash), out clips) || clips.Count == 0) return null;

		string clipName = name.Substring(slash + 1);
		if (clipName == "Random")
			return clips[Random.Range(0, clips.Count)];
		return clips.Find(c => c.name == clipName);
	}
}
