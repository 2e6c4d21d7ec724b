// Stand-in for UnityEngine.Object: names, Destroy (delayed to the end of the frame), fake null
// after destruction, Instantiate (copies a whole GameObject tree) and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;
		internal bool destroyed;
		internal string objName;
		readonly int instanceId = nextId++;

		public virtual string name
		{
			get { return objName; }
			set { objName = value; }
		}

		public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return instanceId; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// ---- destruction ----

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
			HostLoop.delayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
		}

		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null) { GameObject.DestroyNow(go); return; }
			Component c = obj as Component;
			if (c != null) { if (c is Transform) return; c.gameObject.RemoveComponentNow(c); return; }
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go == null) return;
			go.transform.root.gameObject.dontDestroy = true;
		}

		// ---- find ----

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in FindAll(type)) return o;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in FindAll(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}

		static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject go in HostLoop.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) { yield return go; continue; }
				foreach (Component c in go.components.ToArray())
					if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
			}
		}

		// ---- instantiate ----

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			if (srcGo == null && original is Component) srcGo = ((Component)original).gameObject;
			if (srcGo == null)
			{
				// A non-GameObject original gets only a shallow member copy, so reference fields
				// such as a Material's colour dictionary stay shared with the original; Unity's
				// Instantiate gives the copy its own independent state.
				Object copy = (Object)CloneMember.Invoke(original, null);
				copy.destroyed = false;
				copy.objName = original.objName + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			Transform t = root.transform;
			t.position = position;
			t.rotation = rotation;

			foreach (KeyValuePair<Object, Object> pair in map)
				CopyFields(pair.Key, pair.Value, map);

			root.Activate();
			return map[original];
		}

		static readonly MethodInfo CloneMember = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(src.name, false);
			copy.activeSelfRaw = src.activeSelf;
			copy.tag = src.tag;
			copy.layer = src.layer;
			map[src] = copy;
			if (src.transform is RectTransform) copy.AddComponentRaw(typeof(RectTransform));
			copy.transform.localPositionRaw = src.transform.localPosition;
			copy.transform.localRotation = src.transform.localRotation;
			copy.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = copy.AddComponentRaw(c.GetType(), false);
				map[c] = cc;
			}
			map[src.transform] = copy.transform;
			foreach (Transform child in src.transform.children)
			{
				GameObject cg = CopyTree(child.gameObject, map);
				cg.transform.SetParentRaw(copy.transform);
				cg.transform.localPositionRaw = child.localPosition;
			}
			return copy;
		}

		static bool IsEngineBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
				|| t == typeof(GameObject) || t == typeof(Transform) || t == typeof(object);
		}

		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			if (src is GameObject || src is Transform) return;
			if (src is Behaviour) ((Behaviour)dst).enabledRaw = ((Behaviour)src).enabledRaw;
			CopyObjectFields(src, dst, map, 0);
		}

		static void CopyObjectFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			bool engineAssembly = src.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = src.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!f.IsPublic && !engineAssembly && !f.IsDefined(typeof(SerializeField), false)) continue;
					object value = f.GetValue(src);
					object copied;
					if (CopyValue(value, f.FieldType, map, depth, out copied))
						f.SetValue(dst, copied);
				}
			}
		}

		// Copies a serialisable value; false when Unity would not serialise it (the clone keeps its own).
		static bool CopyValue(object value, Type declared, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = null;
			if (typeof(Delegate).IsAssignableFrom(declared)) return false;
			if (value == null) return declared.IsClass || declared.IsInterface;
			Object uo = value as Object;
			if (uo != null)
			{
				Object mapped;
				result = map.TryGetValue(uo, out mapped) ? mapped : uo;
				return true;
			}
			Type vt = value.GetType();
			if (vt.IsPrimitive || vt.IsEnum || value is string || value is decimal) { result = value; return true; }
			// Any struct is copied whole here, even one without [Serializable], which Unity would
			// not serialise and so would leave at its default value in the clone.
			if (vt.IsValueType) { result = value; return true; }
			if (depth > 10) return false;
			if (vt.IsArray)
			{
				Array a = (Array)value;
				if (a.Rank != 1) return false;
				Array na = Array.CreateInstance(vt.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e;
					if (CopyValue(a.GetValue(i), vt.GetElementType(), map, depth + 1, out e)) na.SetValue(e, i);
				}
				result = na;
				return true;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)value;
				IList nl = (IList)Activator.CreateInstance(vt);
				Type et = vt.GetGenericArguments()[0];
				foreach (object item in l)
				{
					object e;
					nl.Add(CopyValue(item, et, map, depth + 1, out e) ? e : null);
				}
				result = nl;
				return true;
			}
			if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.IsClass && !vt.IsGenericType)
			{
				object n;
				try { n = Activator.CreateInstance(vt, true); }
				catch (MissingMethodException) { n = RuntimeHelpers.GetUninitializedObject(vt); }
				for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsNotSerialized) continue;
						object e;
						if (CopyValue(f.GetValue(value), f.FieldType, map, depth + 1, out e)) f.SetValue(n, e);
					}
				}
				result = n;
				return true;
			}
			return false;
		}
	}
}
