// Stand-in for Unity's coroutines and yield instructions: null (next frame), WaitForSeconds
// (scaled time), WaitForEndOfFrame, a nested IEnumerator and another Coroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Phase { Update, EndOfFrame }

		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingOn;
		float waitUntil;
		int yieldFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			stack.Push(routine);
		}

		internal bool Ready(Phase phase)
		{
			if (done || owner.destroyed) { done = true; return false; }
			object w = waitingOn;
			if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
			if (phase != Phase.Update || Time.frameCount <= yieldFrame) return false;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time + 1e-5f >= waitUntil;
			if (w is Coroutine) return ((Coroutine)w).done;
			// Any other yielded value resumes on the next frame, as null does; Unity waits on an
			// AsyncOperation until it completes.
			return true;
		}

		internal void MoveNext()
		{
			bool ok = false;
			try
			{
				HostLoop.Guard(() => Advance());
				ok = true;
			}
			finally
			{
				if (!ok) done = true;
			}
		}

		void Advance()
		{
			while (!done)
			{
				if (stack.Count == 0) { done = true; return; }
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception) { done = true; throw; }
				if (done) return;
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					stack.Push((IEnumerator)y);
					continue;
				}
				waitingOn = y;
				yieldFrame = Time.frameCount;
				if (y is WaitForSeconds) waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}
	}
}
