// Stand-in for UnityEngine.GameObject: components, activation (Awake/OnEnable/OnDisable),
// tags, layers, Find by name or path, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfRaw = true;
		internal bool dontDestroy;
		internal bool isPrefab;
		Transform trans;
		string tagValue = "Untagged";

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool activateNow)
		{
			objName = name;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
			HostLoop.objects.Add(this);
			if (activateNow) Activate();
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is stored here; Unity only accepts layers 0 to 31 and logs an error for others.
		/// </summary>
		public int layer { get; set; }

		public string tag
		{
			get { return tagValue; }
			// Any string is accepted as a tag, and null or empty becomes Untagged; Unity throws
			// for a tag not defined in the Tag Manager.
			set { tagValue = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		public bool CompareTag(string tag) { return tagValue == tag; }

		public bool activeSelf { get { return activeSelfRaw; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				Transform t = trans;
				for (; ; t = t.parent)
				{
					if (!t.gameObject.activeSelfRaw) return false;
					if (t.parent == null) break;
				}
				return !t.gameObject.isPrefab;
			}
		}

		public void SetActive(bool value)
		{
			if (destroyed || activeSelfRaw == value) return;
			activeSelfRaw = value;
			Activate();
		}

		/// Brings every behaviour of this tree in line with its active state: Awake and OnEnable
		/// for those now active, OnDisable (and their coroutines and Invokes stopped) for the rest.
		internal void Activate()
		{
			if (destroyed || HostLoop.building) return;
			ActivateSelf();
			foreach (Transform child in trans.children.ToArray())
				child.gameObject.Activate();
		}

		void ActivateSelf()
		{
			bool active = activeInHierarchy;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (active && !mb.awoken)
				{
					mb.awoken = true;
					mb.CallMessage("Awake");
				}
				mb.Refresh();
			}
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = AddComponentRaw(componentType);
			if (!destroyed && !HostLoop.building) ActivateSelf();
			return c;
		}

		internal Component AddComponentRaw(Type type, bool withRequired = true)
		{
			if (type == typeof(Transform)) return trans;
			if (type == typeof(RectTransform))
			{
				if (!(trans is RectTransform)) trans = trans.ToRect(components);
				return trans;
			}
			// Only the first type of each RequireComponent is added here; Unity also adds the
			// second and third types the attribute can name.
			foreach (object a in withRequired ? type.GetCustomAttributes(typeof(RequireComponent), true) : new object[0])
			{
				RequireComponent rc = (RequireComponent)a;
				if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponentRaw(rc.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) HostLoop.behaviours.Add((MonoBehaviour)c);
			return c;
		}

		internal void RemoveComponentNow(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.StopEverything();
				if (mb.running)
				{
					mb.running = false;
					mb.CallMessage("OnDisable");
				}
				if (mb.awoken) mb.CallMessage("OnDestroy");
				HostLoop.behaviours.Remove(mb);
			}
			c.destroyed = true;
			components.Remove(c);
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.trans.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed)
				{
					mb.StopEverything();
					if (mb.running) { mb.running = false; HostLoop.Guard(() => mb.CallMessage("OnDisable")); }
				}
			}
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && mb.awoken) HostLoop.Guard(() => mb.CallMessage("OnDestroy"));
			}
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour) HostLoop.behaviours.Remove((MonoBehaviour)c);
			}
			go.destroyed = true;
			if (go.trans.parent != null) go.trans.parent.children.Remove(go.trans);
			HostLoop.objects.Remove(go);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive)) list.Add((T)(object)c);
			return list.ToArray();
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(type, includeInactive, list);
			return list.ToArray();
		}

		void CollectInChildren(Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents(type));
			foreach (Transform child in trans.children)
				child.gameObject.CollectInChildren(type, includeInactive, list);
		}

		// ---- messages ----

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.CallByName(methodName, value, true, false)) received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- find ----

		/// Finds an active object by name, or by a slash path ("Canvas/Panel/Text", "/Root/Child").
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in HostLoop.objects.ToArray())
			{
				if (go.destroyed || go.name != parts[0]) continue;
				if (rooted && go.trans.parent != null) continue;
				Transform t = go.trans;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in HostLoop.objects)
				if (!go.destroyed && go.tagValue == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
