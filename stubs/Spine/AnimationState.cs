// Stand-in for the Spine runtime (namespace Spine): the animation state of a SkeletonAnimation.
// One entry per track; time advances when the component updates, a non-looping entry fires
// Complete once when its duration has passed, a looping one at the end of every loop. Animation
// events come only from the host (SkeletonAnimation.RaiseEvent).
using System;
using System.Collections.Generic;

namespace Spine
{
	public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
	public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

	public class EventData
	{
		readonly string name;

		public EventData(string name) { this.name = name; }

		public string Name { get { return name; } }
	}

	public class Event
	{
		readonly EventData data;

		public Event(EventData data) { this.data = data; }

		public EventData Data { get { return data; } }
	}

	public class TrackEntry
	{
		readonly Animation animation;
		internal float time;
		int loops;
		bool completed;

		public bool Loop;
		public float TimeScale = 1f;

		public event CompleteDelegate Complete;

		internal TrackEntry(Animation animation, bool loop)
		{
			this.animation = animation;
			Loop = loop;
		}

		public Animation Animation { get { return animation; } }

		internal void Advance(AnimationState state, int trackIndex, float delta)
		{
			time += delta * TimeScale;
			float duration = animation.Duration;
			if (Loop)
			{
				if (duration <= 0f)
				{
					loops++;
					OnComplete(state, trackIndex);
					return;
				}
				while (time + 1e-4f >= duration * (loops + 1) && state.GetCurrent(trackIndex) == this)
				{
					loops++;
					OnComplete(state, trackIndex);
				}
			}
			else if (!completed && time + 1e-4f >= duration)
			{
				completed = true;
				loops = 1;
				OnComplete(state, trackIndex);
			}
		}

		void OnComplete(AnimationState state, int trackIndex)
		{
			if (Complete != null) Complete(state, trackIndex, loops);
		}
	}

	public class AnimationState
	{
		readonly SkeletonData data;
		readonly SortedDictionary<int, TrackEntry> tracks = new SortedDictionary<int, TrackEntry>();

		public event EventDelegate Event;

		public AnimationState(SkeletonData data) { this.data = data; }

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			Animation animation = data.FindAnimation(animationName);
			if (animation == null) throw new ArgumentException("Animation not found: " + animationName);
			TrackEntry entry = new TrackEntry(animation, loop);
			// The previous entry on the track is simply replaced, with no mixing between the two
			// and no End event; the Spine runtime mixes from the old entry and raises its End
			// event.
			tracks[trackIndex] = entry;
			return entry;
		}

		/// <summary>The entry playing on the track, or null.</summary>
		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry entry;
			return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
		}

		public void ClearTrack(int trackIndex) { tracks.Remove(trackIndex); }

		internal void Update(float delta)
		{
			foreach (KeyValuePair<int, TrackEntry> pair in new List<KeyValuePair<int, TrackEntry>>(tracks))
			{
				if (GetCurrent(pair.Key) != pair.Value) continue;
				pair.Value.Advance(this, pair.Key, delta);
			}
		}

		internal void RaiseEvent(string eventName)
		{
			int trackIndex = 0;
			foreach (int index in tracks.Keys) { trackIndex = index; break; }
			if (Event != null) Event(this, trackIndex, new Spine.Event(new EventData(eventName)));
		}
	}
}
