// Stand-in for UnityEngine.Transform and RectTransform: the parent/child hierarchy, positions
// (world = parent world + local; rotation and scale kept as plain values).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		internal Vector3 localPositionRaw;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			Quaternion worldRot = rotation;
			SetParentRaw(p);
			if (worldPositionStays)
			{
				position = world;
				rotation = worldRot;
			}
			go.Activate();
		}

		/// Replaces this transform by a RectTransform with the same place in the hierarchy.
		internal RectTransform ToRect(List<Component> owner)
		{
			RectTransform r = new RectTransform();
			r.go = go;
			r.localPositionRaw = localPositionRaw;
			r.localRot = localRot;
			r.localScl = localScl;
			r.parentT = parentT;
			if (parentT != null) parentT.children[parentT.children.IndexOf(this)] = r;
			foreach (Transform c in children) { c.parentT = r; r.children.Add(c); }
			children.Clear();
			owner[owner.IndexOf(this)] = r;
			destroyed = true;
			return r;
		}

		internal void SetParentRaw(Transform p)
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentT != null) t = t.parentT;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Enumerates a copy of the child list, so reparenting children inside a foreach still
		/// visits every one; in Unity the live enumeration skips children moved out during the
		/// loop.
		/// </summary>
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		/// Finds a child by name or slash path, active or not.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform found = null;
				foreach (Transform c in t.children)
					if (c.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		// ---- position, rotation, scale ----

		public Vector3 localPosition
		{
			get { return localPositionRaw; }
			set { localPositionRaw = value; }
		}

		public Vector3 position
		{
			// World position is only the parent's world position plus localPosition; unlike Unity,
			// the parent's rotation and scale are not applied, so a turned or scaled parent
			// neither turns nor scales its children's positions.
			get { return parentT == null ? localPositionRaw : parentT.position + localPositionRaw; }
			set { localPositionRaw = parentT == null ? value : value - parentT.position; }
		}

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = value; }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; }
		}

		public Vector3 lossyScale
		{
			get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			if (relativeTo == Space.World) position += translation;
			else position += rotation * translation;
		}


		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	public enum Space { World, Self }

	/// <summary>The transform of UI objects (a UI component added to an object turns its Transform into one).</summary>
	public sealed class RectTransform : Transform { }
}
