// Stand-in for Unity audio: AudioClip and AudioSource keep state and record what was played; no sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; } = 1f;

		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }

	}

	public class AudioBehaviour : Behaviour { }

	public sealed class AudioSource : AudioBehaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		bool playing, paused;
		float startedAt;

		/// Clips played with PlayOneShot, in order (for the host to read).
		[NonSerialized] public readonly List<AudioClip> oneShots = new List<AudioClip>();

		/// Playback position in seconds; a non-looping clip stops at its end.
		public float time
		{
			get
			{
				if (!playing || clip == null) return 0f;
				float t = (Time.unscaledTime - startedAt) * Math.Abs(pitch);
				return loop ? t % Math.Max(clip.length, 1e-4f) : Math.Min(t, clip.length);
			}
			set { startedAt = Time.unscaledTime - value / Math.Max(Math.Abs(pitch), 1e-4f); }
		}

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
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }

		/// Clips played at a point (AudioSource.PlayClipAtPoint), in order.
		public static readonly List<AudioClip> clipsPlayedAtPoint = new List<AudioClip>();

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { clipsPlayedAtPoint.Add(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { clipsPlayedAtPoint.Add(clip); }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
