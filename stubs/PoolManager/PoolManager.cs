// Stand-in for the PathologicalGames PoolManager package (PoolManager, SpawnPool): named pools of
// reusable instances. A pool is made on first use of its name; an instance that has been
// deactivated is reused by the next Spawn of the same prefab.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		/// <summary>The pools by name: <c>PoolManager.Pools["Particule"]</c>.</summary>
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();

		static PoolManager()
		{
			HostLoop.OnReset += Pools.Clear;
		}
	}

	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		/// <summary>The pool with this name; made (on a new GameObject of that name) when there is none,
		/// or when the scene that held it has been unloaded.</summary>
		public SpawnPool this[string poolName]
		{
			get
			{
				SpawnPool pool;
				if (!pools.TryGetValue(poolName, out pool) || pool == null)
				{
					pool = new GameObject(poolName).AddComponent<SpawnPool>();
					pools[poolName] = pool;
				}
				return pool;
			}
		}

		internal void Clear()
		{
			pools.Clear();
		}
	}

	public class SpawnPool : MonoBehaviour
	{
		// instances made by this pool, by the prefab they were made from
		readonly Dictionary<GameObject, List<Transform>> instances = new Dictionary<GameObject, List<Transform>>();

		/// <summary>Spawns an instance of the prefab under the pool, at the prefab's position and rotation.</summary>
		public Transform Spawn(GameObject prefab)
		{
			return Spawn(prefab, null);
		}

		/// <summary>Spawns an instance of the prefab as a child of <paramref name="parent"/>, at its
		/// position and rotation (under the pool when it is null). A deactivated instance of the
		/// same prefab is reused; otherwise a new one is instantiated.</summary>
		public Transform Spawn(GameObject prefab, Transform parent)
		{
			List<Transform> list;
			if (!instances.TryGetValue(prefab, out list))
			{
				list = new List<Transform>();
				instances[prefab] = list;
			}
			list.RemoveAll(t => t == null);

			Vector3 position = parent != null ? parent.position : prefab.transform.position;
			Quaternion rotation = parent != null ? parent.rotation : prefab.transform.rotation;

			Transform instance = list.Find(t => !t.gameObject.activeSelf);
			if (instance == null)
			{
				GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
				instance = go.transform;
				list.Add(instance);
			}
			else
			{
				instance.position = position;
				instance.rotation = rotation;
			}

			instance.parent = parent != null ? parent : transform;
			instance.gameObject.SetActive(true);
			return instance;
		}
	}
}
