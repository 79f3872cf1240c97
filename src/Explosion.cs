/*
 * Moves a reusable explosion to a point, then restarts both particle systems and its attached
 * audio.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	public ParticleSystem boomCircle;
    public ParticleSystem boomCloud;
    
    public void Explode (Vector3 pos) {

        this.transform.position = pos;

        boomCircle.Stop();
        boomCloud.Stop();

        boomCircle.Play();
        boomCloud.Play();
		GetComponent<AudioSource>().Play();
    }
}
