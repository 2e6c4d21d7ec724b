// Stand-in for the PathologicalGames TriggerEventPRO package (Targetable, TargetTracker,
// AreaTargetTracker, EventTrigger, Target, EventInfo, EventInfoList): trackers detect the
// targetables inside their range each frame and tell both sides when that changes; an event
// trigger grows its range and hits the targetables it reaches with its event infos.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	/// <summary>What a tracker found: the targetable and its object.</summary>
	public struct Target
	{
		public GameObject gameObject;
		public Targetable targetable;

		public Target(Targetable targetable)
		{
			this.targetable = targetable;
			this.gameObject = targetable.gameObject;
		}

		public override string ToString()
		{
			return this.gameObject != null ? this.gameObject.name : "null";
		}
	}

	/// <summary>One effect an event trigger carries, e.g. name "Damage", value 10.</summary>
	[System.Serializable]
	public struct EventInfo
	{
		public string name;
		public float value;
	}

	[System.Serializable]
	public class EventInfoList : List<EventInfo>
	{
	}

	/// <summary>Put on an object so trackers can detect it; its delegates hear detection and hits.</summary>
	public class Targetable : MonoBehaviour
	{
		public delegate void OnDetectedDelegate(TargetTracker source);
		public delegate void OnNotDetectedDelegate(TargetTracker source);
		public delegate void OnHitDelegate(EventInfoList eventInfoList, Target target);

		// the enabled targetables on active objects, the ones trackers can see
		internal static readonly List<Targetable> all = new List<Targetable>();

		static Targetable()
		{
			HostLoop.OnReset += all.Clear;
		}

		OnDetectedDelegate onDetected;
		OnNotDetectedDelegate onNotDetected;
		OnHitDelegate onHit;

		public void AddOnDetectedDelegate(OnDetectedDelegate del) { onDetected += del; }
		public void AddOnNotDetectedDelegate(OnNotDetectedDelegate del) { onNotDetected += del; }
		public void AddOnHitDelegate(OnHitDelegate del) { onHit += del; }

		protected virtual void OnEnable() { all.Add(this); }
		protected virtual void OnDisable() { all.Remove(this); }

		internal void OnDetected(TargetTracker source)
		{
			if (onDetected != null) onDetected(source);
		}

		internal void OnNotDetected(TargetTracker source)
		{
			if (onNotDetected != null) onNotDetected(source);
		}

		internal void OnHit(EventInfoList eventInfoList, Target target)
		{
			if (onHit != null) onHit(eventInfoList, target);
		}
	}

	/// <summary>
	/// Base of the trackers. Each LateUpdate it finds the targetables in range: a new one is
	/// detected, one that left (or was disabled) is not detected any more. Disabling the tracker
	/// lets go of every target.
	/// </summary>
	public abstract class TargetTracker : MonoBehaviour
	{
		public delegate void OnNotDetectedDelegate(TargetTracker source, Target target);

		readonly List<Target> detected = new List<Target>();
		OnNotDetectedDelegate onNotDetected;

		public void AddOnNotDetectedDelegate(OnNotDetectedDelegate del) { onNotDetected += del; }
		public void RemoveOnNotDetectedDelegate(OnNotDetectedDelegate del) { onNotDetected -= del; }

		protected abstract bool IsInRange(Targetable targetable);

		protected virtual void LateUpdate()
		{
			List<Targetable> inRange = Targetable.all.FindAll(t => t != null && IsInRange(t));

			foreach (Target target in detected.ToArray())
			{
				if (!inRange.Contains(target.targetable))
				{
					detected.Remove(target);
					NotDetected(target);
				}
			}

			foreach (Targetable targetable in inRange)
			{
				if (detected.Exists(t => t.targetable == targetable)) continue;
				Target target = new Target(targetable);
				detected.Add(target);
				Detected(target);
			}
		}

		protected virtual void OnDisable()
		{
			foreach (Target target in detected.ToArray())
			{
				detected.Remove(target);
				NotDetected(target);
			}
		}

		protected virtual void Detected(Target target)
		{
			target.targetable.OnDetected(this);
		}

		void NotDetected(Target target)
		{
			// a destroyed target has nobody left to tell
			if (target.targetable == null) return;
			target.targetable.OnNotDetected(this);
			if (onNotDetected != null) onNotDetected(this, target);
		}
	}

	/// <summary>Detects the targetables within <see cref="range"/>.x of its position (a sphere).</summary>
	public class AreaTargetTracker : TargetTracker
	{
		public Vector3 range = Vector3.one;

		protected override bool IsInRange(Targetable targetable)
		{
			return Vector3.Distance(this.transform.position, targetable.transform.position) <= this.range.x;
		}
	}

	/// <summary>
	/// Grows its range from the starting one to <see cref="endRange"/> over <see cref="duration"/>
	/// seconds and hits each targetable it reaches, once, with <see cref="eventInfoList"/>.
	/// </summary>
	public class EventTrigger : AreaTargetTracker
	{
		public Vector3 endRange = Vector3.one;
		public float duration = 1f;
		public EventInfoList eventInfoList = new EventInfoList();

		[System.NonSerialized] Vector3 startRange;
		[System.NonSerialized] float elapsed;

		protected virtual void Start()
		{
			this.startRange = this.range;
		}

		protected override void LateUpdate()
		{
			this.elapsed += Time.deltaTime;
			this.range = this.duration > 0 ? Vector3.Lerp(this.startRange, this.endRange, this.elapsed / this.duration) : this.endRange;
			base.LateUpdate();
		}

		protected override void Detected(Target target)
		{
			base.Detected(target);
			target.targetable.OnHit(this.eventInfoList, target);
		}
	}
}
