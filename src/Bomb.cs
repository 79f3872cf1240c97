/*
 * Triggers the shared bomb explosion here, then deactivates itself.
 */
using UnityEngine;

public class Bomb : Item {
	
	public float explosionForce;
	
	public void Explode () {
		GlobalControl.bombExplosion.Explode(transform.position);
		gameObject.SetActive(false);
	}
	
}
