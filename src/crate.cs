/*
 * Manages a pooled group of crate pieces. It returns itself to the pool once it is 50 units behind
 * the player. When despawn is called with the hitting body, it pays 10 money, frees the pieces to
 * fly apart and shrink, and pools itself after a delay. Disabling it resets the pieces for reuse.
 */
using DarkTonic.PoolBoss;
using DG.Tweening;
using UnityEngine;

public class crate : MonoBehaviour {

	public Transform[] crates;
	private Transform player;
	private bool despawning = false;
	private GlobalControl globalControlScript;

	private Vector3[] pos;

	private bool active = false;

	private void Start () {
		pos = new Vector3[crates.Length];
		for (int i = 0; i < crates.Length; i++) {
			pos[i] = crates[i].localPosition;
		}

		player = GameObject.FindWithTag("chunkManager").GetComponent<LevelChunkManager>().player;
		globalControlScript = GameObject.FindWithTag("GameController").GetComponent<GlobalControl>();
	}

	private void OnDisable () {
		// The first disable only sets active. Each later disable makes every child kinematic at
		// scale 3, turns its collider off, and puts it back at its recorded position by index.
		if (active) {
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild(i).DOScale(3, 0);
				transform.GetChild(i).GetComponent<Rigidbody>().isKinematic = true;
				transform.GetChild(i).localPosition = pos[i];
				transform.GetChild(i).localEulerAngles = Vector3.zero;
				transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
				despawning = false;
			}
		} else {
			active = true;
		}
	}

	private void Update () {
		if (player && !despawning) {
			if (transform.position.z < player.position.z - 50) {
				PoolBoss.Despawn(transform, false);
			}
		}
	}

	public void despawn (Transform t) {
		despawning = true;

		Sequence s = DOTween.Sequence();
		globalControlScript.addMoney(10);

		for (int i = 0; i < transform.childCount; i++) {
			s.Join(transform.GetChild(i).DOScale(0, 1));
			Rigidbody rb = transform.GetChild(i).GetComponent<Rigidbody>();
			Rigidbody tRB = t.GetComponent<Rigidbody>();

			rb.isKinematic = false;
			transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;

			// Force is the hitter's speed divided by 10, within a radius of 10; a speed of 30
			// gives a force of 3.
			rb.AddExplosionForce(tRB.velocity.magnitude / 10, t.position, 10);
		}

		s.SetDelay(3).OnComplete(() => {
			PoolBoss.Despawn(transform, false);
		});
	}
}
