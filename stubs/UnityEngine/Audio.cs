// Stand-in for Unity audio: AudioClip and AudioSource keep state and record what was played; no sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; } = 1f;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }

	}

	public class AudioBehaviour : Behaviour { }

	public sealed class AudioSource : AudioBehaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		bool playing, paused;
		float startedAt;

		/// Clips played with PlayOneShot, in order (for the host to read).
		[NonSerialized] public readonly List<AudioClip> oneShots = new List<AudioClip>();
		/// The volume scale of each of those clips.
		[NonSerialized] public readonly List<float> oneShotVolumes = new List<float>();

		public bool isPlaying
		{
			get
			{
				if (!playing || paused || clip == null) return false;
				if (clip != null && !loop && (Time.unscaledTime - startedAt) * Math.Abs(pitch) >= clip.length) playing = false;
				return playing;
			}
		}

		/// Plays the clip (nothing plays without one).
		public void Play() { playing = clip != null; paused = false; startedAt = Time.unscaledTime; }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); oneShotVolumes.Add(volumeScale); }

		/// Plays the clip on a new "One shot audio" object at the position, destroyed when the clip ends.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Destroy(go, clip.length);
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}
}
