// Stand-in for the Cartoon FX spawn system (CFX_SpawnSystem): pooled instances of effect prefabs.
// The first need of a prefab instantiates it; an instance that has been deactivated (an effect
// that finished) is handed out again.
using System.Collections.Generic;
using UnityEngine;

public static class CFX_SpawnSystem
{
	static readonly Dictionary<GameObject, List<GameObject>> instances = new Dictionary<GameObject, List<GameObject>>();

	static CFX_SpawnSystem()
	{
		HostLoop.OnReset += instances.Clear;
	}

	/// <summary>An inactive instance of the prefab (a new one when every instance is in use),
	/// activated when <paramref name="activateObject"/> is true.</summary>
	public static GameObject GetNextObject(GameObject sourceObj, bool activateObject)
	{
		List<GameObject> list;
		if (!instances.TryGetValue(sourceObj, out list))
		{
			list = new List<GameObject>();
			instances[sourceObj] = list;
		}
		list.RemoveAll(go => go == null);

		GameObject instance = list.Find(go => !go.activeSelf);
		if (instance == null)
		{
			instance = (GameObject)UnityEngine.Object.Instantiate(sourceObj, sourceObj.transform.position, sourceObj.transform.rotation);
			list.Add(instance);
		}

		instance.SetActive(activateObject);
		return instance;
	}
}
