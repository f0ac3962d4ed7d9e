// Small working replacement for PoolManager: named spawn pools that reuse despawned instances of each prefab.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict : Dictionary<string, SpawnPool> { }

	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		string key;
		readonly Dictionary<Transform, List<Transform>> instances = new Dictionary<Transform, List<Transform>>();
		readonly HashSet<Transform> despawned = new HashSet<Transform>();

		void Awake()
		{
			key = string.IsNullOrEmpty(poolName) ? gameObject.name : poolName;
			PoolManager.Pools[key] = this;
		}

		void OnDestroy()
		{
			if (PoolManager.Pools.TryGetValue(key, out SpawnPool p) && p == this) PoolManager.Pools.Remove(key);
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			if (!instances.TryGetValue(prefab, out List<Transform> list)) instances[prefab] = list = new List<Transform>();
			list.RemoveAll(t => t == null);
			Transform inst = list.Find(t => despawned.Contains(t));
			if (inst == null)
			{
				inst = ((GameObject)Instantiate(prefab.gameObject, pos, rot)).transform;
				inst.parent = transform;
				list.Add(inst);
			}
			despawned.Remove(inst);
			inst.position = pos;
			inst.rotation = rot;
			inst.gameObject.SetActive(true);
			inst.gameObject.SendMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
			return inst;
		}

		public void Despawn(Transform instance)
		{
			if (!despawned.Add(instance)) return;
			instance.gameObject.SendMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
			instance.gameObject.SetActive(false);
		}
	}
}
