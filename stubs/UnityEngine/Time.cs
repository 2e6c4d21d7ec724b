// Stand-in for UnityEngine.Time: simulated frame time advanced by HostLoop.Step (1/60 s unscaled per frame).
using System;

namespace UnityEngine
{
	public static class Time
	{
		static float scaledTime, unscaled, delta, unscaledDelta, scale = 1f, fixedDelta = 0.02f, levelLoadTime;
		static int frames;
		internal static float fixedTime_;

		internal static float fixedTime { get { return fixedTime_; } set { fixedTime_ = value; } }

		internal static void BeginFrame(float dt)
		{
			frames++;
			unscaledDelta = dt;
			unscaled += dt;
			delta = dt * scale;
			scaledTime += delta;
		}

		internal static void Reset()
		{
			scaledTime = unscaled = delta = unscaledDelta = 0f;
			scale = 1f;
			fixedDelta = 0.02f;
			fixedTime_ = 0f;
			levelLoadTime = 0f;
			frames = 0;
		}

		internal static void LevelLoaded() { levelLoadTime = scaledTime; }

		public static float time { get { return HostLoop.inFixedUpdate ? fixedTime_ : scaledTime; } }
		public static float timeSinceLevelLoad { get { return scaledTime - levelLoadTime; } }
		public static float deltaTime { get { return HostLoop.inFixedUpdate ? fixedDelta : delta; } }
		public static float fixedDeltaTime { get { return fixedDelta; } set { fixedDelta = Math.Max(0.0001f, value); } }
		public static float unscaledTime { get { return unscaled; } }
		public static float unscaledDeltaTime { get { return unscaledDelta; } }
		/// <summary>
		/// Unlike Unity, where this reads the real clock, it returns the summed simulated unscaled
		/// frame time, so it moves only as frames are stepped.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaled; } }
		public static int frameCount { get { return frames; } }

		public static float timeScale
		{
			get { return scale; }
			set
			{
				if (value < 0f) throw new ArgumentException("Time.timeScale is out of range. Needs to be between 0 and 100.");
				scale = value;
			}
		}
	}
}
