// Stand-in for the Spine runtime's Unity components (SkeletonAnimation, SkeletonUtilityBone,
// SkeletonGhost), in the global namespace where the game's scripts find them. A plain renderer:
// it keeps the skeleton (skin, colour, attachments) and the animation state, and advances the
// state each frame by Time.deltaTime * timeScale while enabled. Animations have no asset, so their
// duration is a host setting (Durations by name, else 1 s); the host raises animation
// events with RaiseEvent.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	/// <summary>Duration in seconds by animation name (host setting).</summary>
	public static readonly Dictionary<string, float> Durations = new Dictionary<string, float>();

	static SkeletonAnimation()
	{
		HostLoop.OnReset += ClearSettings;
	}

	static void ClearSettings()
	{
		Durations.Clear();
	}

	public string initialSkinName;
	public bool loop;
	public float timeScale = 1f;
	/// <summary>The animation started on track 0 when the skeleton is built.</summary>
	[SerializeField] string _animationName;

	[NonSerialized] Spine.Skeleton skeletonRuntime;
	[NonSerialized] Spine.AnimationState stateRuntime;

	public Spine.Skeleton skeleton
	{
		get { Initialize(); return skeletonRuntime; }
	}

	public Spine.AnimationState state
	{
		get { Initialize(); return stateRuntime; }
	}

	/// <summary>The animation on track 0. Setting another name plays it with <see cref="loop"/>; an empty name clears the track.</summary>
	public string AnimationName
	{
		get
		{
			Spine.TrackEntry entry = state.GetCurrent(0);
			return entry == null ? null : entry.Animation.Name;
		}
		set
		{
			_animationName = value;
			if (value == AnimationName) return;
			if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
			else state.SetAnimation(0, value, loop);
		}
	}

	/// <summary>Host: fires state.Event with an event of that name, as the animation data would.</summary>
	public void RaiseEvent(string eventName)
	{
		state.RaiseEvent(eventName);
	}

	void Initialize()
	{
		if (stateRuntime != null) return;
		Spine.SkeletonData data = new Spine.SkeletonData();
		skeletonRuntime = new Spine.Skeleton(data);
		stateRuntime = new Spine.AnimationState(data);
		if (!string.IsNullOrEmpty(initialSkinName)) skeletonRuntime.SetSkin(initialSkinName);
		if (!string.IsNullOrEmpty(_animationName)) stateRuntime.SetAnimation(0, _animationName, loop);
	}

	void Awake()
	{
		Initialize();
	}

	void Update()
	{
		state.Update(Time.deltaTime * timeScale);
	}
}

/// <summary>A bone of the skeleton followed by this object's transform.</summary>
public class SkeletonUtilityBone : MonoBehaviour
{
}

/// <summary>Leaves fading copies of the skeleton behind it (nothing is drawn here).</summary>
public class SkeletonGhost : MonoBehaviour
{
}
