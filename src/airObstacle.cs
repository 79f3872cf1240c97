/*
 * Despawns to the pool once 50 units behind the player's z.
 */
using UnityEngine;
using DarkTonic.PoolBoss;

public class airObstacle : MonoBehaviour {

	public Transform player;

	void Update () {
		if (player && transform.position.z < player.position.z - 50) {
			PoolBoss.Despawn(transform, false);
		}
	}

}
