// Stand-in for UnityEngine.Component and Behaviour: the part of a GameObject a script or an engine
// feature is; enabled state with OnEnable/OnDisable.

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }

		public override string name
		{
			get { return go == null ? objName : go.name; }
			set { if (go != null) go.name = value; else objName = value; }
		}

		public string tag
		{
			// Any string is accepted and an empty one becomes Untagged; Unity throws for a tag not
			// defined in its tag list.
			get { return go.tag; }
			set { go.tag = value; }
		}

		public bool CompareTag(string tag) { return go.CompareTag(tag); }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		internal bool enabledRaw = true;

		public bool enabled
		{
			get { return enabledRaw; }
			set
			{
				if (enabledRaw == value) return;
				enabledRaw = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && !mb.destroyed) mb.Refresh();
			}
		}

		public bool isActiveAndEnabled { get { return enabledRaw && !destroyed && go != null && go.activeInHierarchy; } }
	}
}
