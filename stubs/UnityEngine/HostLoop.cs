// Stand-in for the Unity player loop: the host (a test or the example program) drives the frames.
// This is the only API of the engine stand-in that is not Unity's own.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The frame loop that Unity runs for the scripts, driven by the host. Time is simulated:
	/// one <see cref="Step"/> is one frame of 1/60 s unscaled time.
	/// </summary>
	public static class HostLoop
	{
		/// <summary>Unscaled length of one frame, 1/60 s.</summary>
		public const float FrameTime = 1f / 60f;

		/// <summary>Raised by <see cref="Reset"/> after every object is gone; other stand-ins clear their static state here.</summary>
		public static event Action OnReset;

		/// <summary>Language that <c>Application.systemLanguage</c> reports (default English).</summary>
		public static SystemLanguage SystemLanguage = SystemLanguage.English;

		/// <summary>SIM operator code the phone answers to <c>getSimOperator</c> (default empty).</summary>
		public static string SimOperator = "";

		/// <summary>
		/// File that keeps PlayerPrefs (null = memory only, the default). Setting a file replaces
		/// the prefs in memory by the file's (none if it does not exist yet); every Set,
		/// DeleteKey and DeleteAll then writes it. Setting null keeps the values in memory.
		/// </summary>
		public static string PrefsFile
		{
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.file = value; PlayerPrefs.LoadFile(); }
		}

		/// <summary>
		/// When true, an exception thrown by a script message (Update, a coroutine, an Invoke ...)
		/// is logged with Debug.LogException and the frame goes on, as in Unity. When false (the
		/// default) it propagates out of Step.
		/// </summary>
		public static bool CatchExceptions;

		/// <summary>URLs the game asked to open (Application.OpenURL), in order.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>True once the game called Application.Quit.</summary>
		public static bool QuitRequested;

		/// <summary>Recent Debug messages ("Log: ...", "Warning: ...", "Error: ..."), at most 1000.</summary>
		public static readonly List<string> Logs = new List<string>();

		/// <summary>Movies the game asked to play (Handheld.PlayFullScreenMovie), in order.</summary>
		public static readonly List<string> Movies = new List<string>();

		// ---- registries ----
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		internal static readonly List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> sceneOrder = new List<string>();
		static List<Action> later = new List<Action>();
		static string pendingLevel;
		internal static string loadedLevelName = "";
		internal static bool inFixedUpdate;
		internal static bool building;

		/// <summary>Runs one frame: Later actions, pending Start, FixedUpdate, Update, Invokes and
		/// coroutines that are due, LateUpdate, OnGUI, then end of frame (WaitForEndOfFrame, Destroy, level load).</summary>
		public static void Step() { Step(FrameTime); }

		/// <summary>Runs one frame that lasts <paramref name="frameTime"/> s of unscaled time (a slow device's frame).</summary>
		public static void Step(float frameTime)
		{
			Time.BeginFrame(frameTime);
			Input.BeginFrame();

			List<Action> now = later;
			later = new List<Action>();
			foreach (Action a in now)
				Guard(a);

			RunStarts();

			// fixed steps on scaled time
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				inFixedUpdate = true;
				foreach (MonoBehaviour mb in Snapshot())
					if (mb.Ticks()) mb.CallMessage("FixedUpdate");
				inFixedUpdate = false;
				RunStarts();
			}

			foreach (MonoBehaviour mb in Snapshot())
				if (mb.Ticks()) mb.CallMessage("Update");

			RunInvokes();
			RunCoroutines(Coroutine.Phase.Update);

			foreach (MonoBehaviour mb in Snapshot())
				if (mb.Ticks()) mb.CallMessage("LateUpdate");

			foreach (MonoBehaviour mb in Snapshot())
				if (mb.Ticks()) mb.CallMessage("OnGUI");

			// end of frame
			RunCoroutines(Coroutine.Phase.EndOfFrame);
			RunDestroys();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				DoLoadLevel(level);
			}
		}

		/// <summary>Steps until <paramref name="seconds"/> of unscaled time have passed (at least one frame).</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
			for (int i = 0; i < frames; i++)
				Step();
		}

		/// <summary>
		/// Puts the engine back to its start: destroys every object (DontDestroyOnLoad ones too,
		/// their OnDisable/OnDestroy run with exceptions logged), time 0, timeScale 1, input
		/// released, PlayerPrefs cleared in memory, Random seeded again, records emptied, scene
		/// builders forgotten and every setting back to its default (PrefsFile null,
		/// SystemLanguage English, SimOperator "", CatchExceptions false); then raises OnReset.
		/// </summary>
		public static void Reset()
		{
			bool keep = CatchExceptions;
			CatchExceptions = true;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.destroyed)
					GameObject.DestroyNow(go);
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed) GameObject.DestroyNow(go);
			CatchExceptions = keep;
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			delayedDestroys.Clear();
			scenes.Clear();
			sceneOrder.Clear();
			later.Clear();
			pendingLevel = null;
			loadedLevelName = "";
			Time.Reset();
			Input.Reset();
			PlayerPrefs.file = null;
			PlayerPrefs.Clear();
			Random.InitState(Random.DefaultSeed);
			OpenedUrls.Clear();
			Movies.Clear();
			Logs.Clear();
			QuitRequested = false;
			SystemLanguage = SystemLanguage.English;
			SimOperator = "";
			CatchExceptions = false;
			AudioListener.pause = false;
			Screen.width = 1280;
			Screen.height = 720;
			if (OnReset != null) OnReset();
		}

		/// <summary>
		/// Registers what <c>Application.LoadLevel(name)</c> builds (after the old scene's objects
		/// are destroyed). As in a scene load, the objects the builder makes get Awake/OnEnable
		/// after it returns, all together; Start comes at the next Step. Build index =
		/// registration order (a level loaded without registration is appended). A level with
		/// no builder still loads, empty.
		/// </summary>
		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}

		/// <summary>
		/// Makes an empty prefab (an asset): it and everything parented under it are never
		/// awake, updated or found, survive level loads, and <c>Object.Instantiate</c> makes live
		/// copies of it. Add its components and children after this call.
		/// </summary>
		public static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name, false);
			go.isPrefab = true;
			go.dontDestroy = true;
			return go;
		}

		/// <summary>Loads a level now, as a requested load does at the end of a frame (for the host's first scene).</summary>
		public static void LoadLevelNow(string name)
		{
			pendingLevel = null;
			DoLoadLevel(name);
		}

		/// <summary>Presses a key for the next frame: GetKeyDown and GetKey are true in it. Names as Unity's ("escape", "space", "q").</summary>
		public static void PressKey(string key) { Input.Press(Input.KeyName(key)); }

		/// <summary>Presses a key for the next frame (see <see cref="PressKey(string)"/>).</summary>
		public static void PressKey(KeyCode key) { Input.Press(Input.KeyName(key)); }

		/// <summary>Presses a virtual button ("Jump", "Fire1") for the next frame: GetButtonDown in it, GetButtonUp in the frame after.</summary>
		public static void PressButton(string button) { Input.Press("button:" + button); }

		/// <summary>Sets a virtual axis ("Horizontal") that GetAxis returns until changed.</summary>
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

		/// <summary>Runs <paramref name="action"/> at the start of the next Step ("one frame later").</summary>
		public static void Later(Action action) { later.Add(action); }

		// ---- internals ----

		internal static void RequestLevel(string name) { pendingLevel = name; }

		static void DoLoadLevel(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.dontDestroy)
					GameObject.DestroyNow(go);
			loadedLevelName = name;
			Time.LevelLoaded();
			if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
			Action build;
			if (scenes.TryGetValue(name, out build) && build != null)
			{
				// as in a scene load, Awake/OnEnable run once every object of the scene exists
				building = true;
				try { build(); }
				finally { building = false; }
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && go.transform.parent == null) go.Activate();
			}
		}

		internal static List<MonoBehaviour> Snapshot() { return new List<MonoBehaviour>(behaviours); }

		internal static void RunStarts()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Snapshot())
				{
					if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
					{
						mb.started = true;
						any = true;
						mb.CallMessage("Start");
					}
				}
				if (!any) break;
			}
		}

		static void RunInvokes()
		{
			foreach (InvokeCall call in invokes.ToArray())
			{
				if (call.cancelled || call.owner.destroyed) { invokes.Remove(call); continue; }
				if (Time.time + 1e-5f < call.due) continue;
				if (call.rate > 0f) call.due += call.rate;
				else invokes.Remove(call);
				call.owner.CallByName(call.method, null, false, true);
			}
		}

		static void RunCoroutines(Coroutine.Phase phase)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) { coroutines.Remove(co); continue; }
				if (co.Ready(phase)) co.MoveNext();
				if (co.done) coroutines.Remove(co);
			}
		}

		static void RunDestroys()
		{
			for (int guard = 0; guard < 10; guard++)
			{
				bool any = false;
				foreach (KeyValuePair<Object, float> d in delayedDestroys.ToArray())
				{
					if (d.Value > Time.time + 1e-5f) continue;
					delayedDestroys.Remove(d);
					any = true;
					Object.DestroyImmediate(d.Key);
				}
				if (!any) break;
			}
		}

		internal static void Guard(Action a)
		{
			if (!CatchExceptions) { a(); return; }
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static object Guard(Func<object> f)
		{
			if (!CatchExceptions) return f();
			try { return f(); }
			catch (Exception e) { Debug.LogException(e); return null; }
		}
	}

	internal class InvokeCall
	{
		public MonoBehaviour owner;
		public string method;
		public float due;
		public float rate;
		public bool cancelled;
	}
}
