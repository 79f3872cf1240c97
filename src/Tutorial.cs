/*
 * Drives a tutorial block transformation. Once the GlobalControl object is found, a click, or
 * Space when the keyboard pref is set, starts the transition: it moves and shows the effect and
 * plays a sound. While transitting, each frame runs the case picked by transType. Cases 1 and 2
 * slide the starting object forward, disable its collider and call fireworks. Case 2 also fades
 * both tints to white and enables the ending collider. Case 3 spawns the ending object from the
 * pool and clears the flag.
 */
using UnityEngine;

using DarkTonic.PoolBoss;

public class Tutorial : MonoBehaviour {
	
	public int transType;
	bool transitting;
	public float transDuration;
	public GameObject startingObject;
	public GameObject endingObject;
	public GameObject transFX;
	Renderer startingRenderer;
	Renderer endingRenderer;
	Collider startingCollider;
	Collider endingCollider;
	Transform newBlock;
	Quaternion initialRotation;
	Vector3 initialStartingPos;
	Vector3 initialEndingPos;

	private GlobalControl globalControl;

	void Start () {
		startingRenderer = startingObject.GetComponentInChildren<Renderer>();
		startingCollider = startingObject.GetComponentInChildren<Collider>();
		initialRotation = startingObject.transform.rotation;
		initialStartingPos = startingObject.transform.position;
		// The ending object is optional, but cases 2 and 3 read it.
		if (endingObject) {
			endingRenderer = endingObject.GetComponentInChildren<Renderer>();
			endingCollider = endingObject.GetComponentInChildren<Collider>();
			initialEndingPos = endingObject.transform.position;
		}
	}

	void Update () {
		// Looked up by name every frame until found; input is ignored until then.
		if(globalControl == null){
			GameObject globalControlGameObject = GameObject.Find("GlobalControl");
			if(globalControlGameObject){
				globalControl = globalControlGameObject.GetComponent<GlobalControl>();
			}
		}else{
		// do what you need to with the obtained value
			
			if (!transitting) {
				// Space counts only when the stored isKeyboardActive value is 1.
				if (Input.GetMouseButtonDown(0) || (Input.GetKeyDown(KeyCode.Space) && PlayerPrefs.GetInt("isKeyboardActive") == 1)) {
					transitting = true;
					transFX.transform.position = new Vector3(transFX.transform.position.x, transFX.transform.position.y, startingObject.transform.position.z);
					transFX.transform.rotation = Quaternion.Euler (90, 0, 180);
					transFX.SetActive(true);
					SSAudioController.Play("sfx2_transforms");
				}
			} else {
				 switch (transType) {
					case 1: //transition to the wall and make it disappear
						// Easing toward a point 10 ahead moves 30 * fixedDeltaTime per frame, e.g.
						// 0.6 units at 0.02 s, with no end point, for as long as transitting stays
						// set.
						startingObject.transform.position = Vector3.Lerp(startingObject.transform.position, startingObject.transform.position + Vector3.forward * 10f, 3f * Time.fixedDeltaTime);
						startingCollider.enabled = false;
						if(globalControl){
							globalControl.fireworks();
						}
						break;
					case 2://transition to the wall and disappear. Turn on the original colour.
						startingRenderer.material.SetColor("_TintColor", Color.Lerp(startingRenderer.material.GetColor("_TintColor"), Color.white, Time.fixedDeltaTime * 20));
						startingObject.transform.position = Vector3.Lerp(startingObject.transform.position, startingObject.transform.position + Vector3.forward * 10f, 3f * Time.fixedDeltaTime);
						startingCollider.enabled = false;
						// The ending tint stops easing once it equals white.
						if (endingRenderer.material.GetColor("_TintColor") != Color.white) {
							endingRenderer.material.SetColor("_TintColor", Color.Lerp(endingRenderer.material.GetColor("_TintColor"), Color.white, Time.fixedDeltaTime * 10));
						}
						endingCollider.enabled = true;
						if(globalControl){
							globalControl.fireworks();
						}
						break;
					case 3:
						// Spawns at the ending object's x and y, 20 units past the starting z,
						// using the starting rotation; clearing transitting lets the next input
						// repeat this.
						newBlock = PoolBoss.SpawnInPool(endingObject.transform, new Vector3 (initialEndingPos.x, initialEndingPos.y, initialStartingPos.z + 20), initialRotation);
						transFX.transform.position = new Vector3(transFX.transform.position.x, transFX.transform.position.y, initialStartingPos.z + 20);
						transFX.transform.rotation = Quaternion.Euler (90, 0, 180);
						transFX.SetActive(true);
						transitting = false;
						break;
					default:
						break;	
				 }
			}
		}
	}
}
