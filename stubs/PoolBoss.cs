// Stand-in for PoolBoss (DarkTonic.PoolBoss), the object pool: despawned objects are kept and
// handed out again by the prefab they were made from.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.PoolBoss {

	public static class PoolBoss {
		private static Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
		private static List<Transform> despawned = new List<Transform>();

		public static void Despawn (Transform transToDespawn, bool skipDespawnEvent) {
			transToDespawn.gameObject.SetActive(false);
			if (!despawned.Contains(transToDespawn)) despawned.Add(transToDespawn);
		}

		/// <summary>
		/// Reuses a despawned copy of the prefab, else fills the pool with a new one (instantiated,
		/// then deactivated); then places and activates it.
		/// </summary>
		public static Transform SpawnInPool (Transform transToSpawn, Vector3 position, Quaternion rotation) {
			despawned.RemoveAll(t => !t);
			Transform spawned = despawned.Find(t => prefabOf.TryGetValue(t, out Transform p) && p == transToSpawn);
			if (spawned) {
				despawned.Remove(spawned);
			} else {
				spawned = Object.Instantiate(transToSpawn);
				spawned.gameObject.SetActive(false);
				prefabOf[spawned] = transToSpawn;
			}
			spawned.position = position;
			spawned.rotation = rotation;
			spawned.gameObject.SetActive(true);
			return spawned;
		}
	}
}
