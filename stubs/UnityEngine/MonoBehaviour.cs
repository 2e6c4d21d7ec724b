// Stand-in for UnityEngine.MonoBehaviour: messages found by name at any access level, coroutines,
// Invoke/InvokeRepeating, run by HostLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, running;

		internal bool Ticks() { return running && started && !destroyed; }

		// Fires OnEnable/OnDisable when "awake, enabled and active" changes; a disable stops
		// the coroutines and Invokes of this behaviour.
		internal void Refresh()
		{
			bool target = awoken && enabledRaw && !destroyed && go != null && go.activeInHierarchy;
			// Any drop of target stops this behaviour's coroutines and cancels its Invokes,
			// including setting enabled to false on an active object; Unity, by contrast, keeps a
			// behaviour's coroutines running when only the behaviour is disabled.
			if (!target) StopEverything();
			if (target == running) return;
			running = target;
			CallMessage(target ? "OnEnable" : "OnDisable");
		}

		internal void StopEverything()
		{
			foreach (Coroutine co in HostLoop.coroutines)
				if (co.owner == this) co.done = true;
			foreach (InvokeCall call in HostLoop.invokes)
				if (call.owner == this) call.cancelled = true;
			HostLoop.coroutines.RemoveAll(c => c.done);
			HostLoop.invokes.RemoveAll(c => c.cancelled);
		}

		// ---- reflection ----

		static readonly Dictionary<Type, Dictionary<string, List<MethodInfo>>> methodCache = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();

		static List<MethodInfo> Methods(Type type, string name)
		{
			Dictionary<string, List<MethodInfo>> byName;
			lock (methodCache)
			{
				if (!methodCache.TryGetValue(type, out byName))
				{
					byName = new Dictionary<string, List<MethodInfo>>();
					for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					{
						foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							if (m.IsGenericMethodDefinition) continue;
							List<MethodInfo> list;
							if (!byName.TryGetValue(m.Name, out list)) byName[m.Name] = list = new List<MethodInfo>();
							bool hidden = false;
							foreach (MethodInfo other in list)
								if (other.GetParameters().Length == m.GetParameters().Length) hidden = true;
							if (!hidden) list.Add(m);
						}
					}
					methodCache[type] = byName;
				}
			}
			List<MethodInfo> found;
			return byName.TryGetValue(name, out found) ? found : null;
		}

		/// Calls a lifecycle message with no argument (an IEnumerator result runs as a coroutine).
		internal void CallMessage(string name)
		{
			CallByName(name, null, false, false);
		}

		/// Calls a method by name; with an argument a one-parameter method that takes it is
		/// preferred, else a parameterless one. Returns false when there is no such method.
		internal bool CallByName(string name, object arg, bool hasArg, bool logMissing)
		{
			List<MethodInfo> list = Methods(GetType(), name);
			MethodInfo chosen = null;
			object[] args = null;
			if (list != null)
			{
				if (hasArg)
				{
					foreach (MethodInfo m in list)
					{
						ParameterInfo[] ps = m.GetParameters();
						if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
						{ chosen = m; args = new object[] { arg }; break; }
					}
				}
				if (chosen == null)
					foreach (MethodInfo m in list)
						if (m.GetParameters().Length == 0) { chosen = m; args = new object[0]; break; }
				if (chosen == null && hasArg)
					foreach (MethodInfo m in list)
					{
						ParameterInfo[] ps = m.GetParameters();
						if (ps.Length == 1 && arg != null && ps[0].ParameterType.IsValueType && ps[0].ParameterType != arg.GetType())
						{
							try { args = new object[] { Convert.ChangeType(arg, ps[0].ParameterType) }; chosen = m; break; }
							catch (Exception) { }
						}
					}
			}
			if (chosen == null)
			{
				if (logMissing) Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + name + " couldn't be called.");
				return false;
			}
			MethodInfo call = chosen;
			object result = HostLoop.Guard(() => call.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null));
			IEnumerator routine = result as IEnumerator;
			if (routine != null && !destroyed) StartCoroutine(routine);
			return true;
		}

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (destroyed || go == null || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine);
			HostLoop.coroutines.Add(co);
			co.MoveNext();
			if (co.done) HostLoop.coroutines.Remove(co);
			return co;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in HostLoop.coroutines)
				if (co.owner == this && co.routine == routine) co.done = true;
		}

		// ---- invoke ----

		public void Invoke(string methodName, float time) { AddInvoke(methodName, time, 0f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (repeatRate <= 0f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F)");
			AddInvoke(methodName, time, repeatRate);
		}

		void AddInvoke(string methodName, float time, float rate)
		{
			if (destroyed) return;
			HostLoop.invokes.Add(new InvokeCall { owner = this, method = methodName, due = Time.time + Math.Max(0f, time), rate = rate });
		}

		public void CancelInvoke(string methodName)
		{
			foreach (InvokeCall call in HostLoop.invokes)
				if (call.owner == this && call.method == methodName) call.cancelled = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
