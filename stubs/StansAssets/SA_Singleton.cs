// Stand-in for Stan's Assets' SA_Singleton<T>: one service object per type, made on first use.
using UnityEngine;

/// <summary>
/// The service of type T. The first use finds a live T or makes a GameObject named after T with
/// T on it, kept across level loads. HostLoop.Reset destroys it, and the next use makes a new one.
/// </summary>
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
				if (_instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	/// <summary>The same as <see cref="Instance"/> (the scripts use both spellings).</summary>
	public static T instance
	{
		get { return Instance; }
	}
}
