/*
 * Survives scene loads and runs a coroutine that raises the material's alpha to 1, loads a level
 * by index, then lowers it back to 0. The attached camera is on only while that coroutine runs,
 * and fading stays true for its whole span so other code can check it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fader : MonoBehaviour {
	private Camera cam;

	public Material fadeMat;

	private float alpha= 0;

	[System.NonSerialized]
	public bool fading = false;

	private void Awake () {
		DontDestroyOnLoad(this.gameObject);
		cam = GetComponent<Camera>();
		fadeMat.color = new Color(1, 1, 1, 0);
	}

	public void Fade (int targetLevel) {
		StartCoroutine(FadeTran(targetLevel));
	}

	private IEnumerator FadeTran (int targetLevel) {
		fading = true;

		cam.enabled = true;

		alpha = 0;

		while (alpha < 1) {
			// At a rate of 5 per second, each half of the fade takes about 0.2 seconds.
			alpha += Time.deltaTime * 5;
			fadeMat.color = new Color(1, 1, 1, alpha);
			yield return null;
		}

		Application.LoadLevel(targetLevel);

		while (alpha > 0) {
			alpha -= Time.deltaTime * 5;
			fadeMat.color = new Color(1, 1, 1, alpha);
			yield return null;
		}

		fadeMat.color = new Color(1, 1, 1, 0);

		cam.enabled = false;

		fading = false;
	}
}
