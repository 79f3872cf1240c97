/*
 * Build makes each object through Make, which files it by name in objects, the table Program looks
 * targets up in. Every object is built outside the active hierarchy, so adding components and
 * wiring fields sends no Awake or OnEnable. The queued top-level objects are then switched on
 * together, waking each script with its references already set. Pool copies of the crate and
 * obstacle prefabs, which stay inactive, are spawned last and filed under their own names.
 */
using System.Collections.Generic;
using DarkTonic.PoolBoss;
using UnityEngine;

/// <summary>
/// Builds the game's scene as the scene file would hold it: the objects, their components and their
/// wired public fields. Objects are built inactive and woken once wired, as a scene load does.
/// </summary>
public static class Scene {
	/// <summary>
	/// Every object built, by name; a repeated name keeps the last one. Build returns this same
	/// dictionary.
	/// </summary>
	public static Dictionary<string, GameObject> objects;
	/// <summary>
	/// Active top-level objects, held off until Build switches them on.
	/// </summary>
	private static List<GameObject> roots;

	/// <summary>
	/// A child keeps its own active flag, but while every parent is still off it stays out of the
	/// hierarchy. A top-level object is switched off and queued in roots unless it was made
	/// inactive.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent) {
			go.transform.parent = parent;
		} else if (active) {
			roots.Add(go);
		}
		go.SetActive(active && parent);
		objects[name] = go;
		return go;
	}

	/// <summary>
	/// For example, Block("StartBlock", 10) files "StartBlock" at z 10 and its child
	/// "StartBlockMesh", which carries the renderer and the collider.
	/// </summary>
	static GameObject Block (string name, float z) {
		GameObject block = Make(name);
		block.transform.position = new Vector3(0, 0, z);
		GameObject mesh = Make(name + "Mesh", block.transform);
		mesh.AddComponent<Renderer>().material = new Material();
		mesh.AddComponent<BoxCollider>();
		return block;
	}

	public static Dictionary<string, GameObject> Build () {
		objects = new Dictionary<string, GameObject>();
		roots = new List<GameObject>();

		gameStats stats = ScriptableObject.CreateInstance<gameStats>();
		stats.baseXp = 100; stats.xpIncMultiplier = 1.1f;
		stats.basePowerCost = 100; stats.basePower = 10; stats.increasePowerBy = 10; stats.powerCostMultiplier = 1.1f;
		stats.baseRewardCost = 150; stats.baseReward = 50; stats.increaseRewardBy = 10; stats.rewardCostMultiplier = 1.1f;
		stats.baseStaminaCost = 200; stats.baseStamina = 5; stats.increaseStaminaBy = 10; stats.staminaCostMultiplier = 1.1f;

		Explosion explosion = Make("Explosion").AddComponent<Explosion>();
		explosion.boomCircle = Make("BoomCircle", explosion.transform).AddComponent<ParticleSystem>();
		explosion.boomCloud = Make("BoomCloud", explosion.transform).AddComponent<ParticleSystem>();
		explosion.gameObject.AddComponent<AudioSource>();

		// The stub's FindWithTag sees only objects active in the hierarchy, so this tag can be
		// found only after the roots are switched on.
		GlobalControl gc = Make("GlobalControl").AddComponent<GlobalControl>();
		gc.gameObject.tag = "GameController";
		gc.gameStats = stats;
		// GlobalControl.Awake copies this into the static bombExplosion when the roots are
		// switched on.
		gc.explosion = explosion;
		gc.fov = 60; gc.fovEffects = true; gc.screenEffects = true;
		gc.fireworksParticles = Make("Fireworks", gc.transform).AddComponent<ParticleSystem>();
		gc.skinTrialPanel = Make("SkinTrialPanel", gc.transform, false);
		gc.rewardedAdBtns = new[] { Make("RewardButton", gc.transform, false), Make("RewardButton2", gc.transform, false) };

		GameObject player = Make("Player");
		player.AddComponent<Rigidbody>();
		Character character = player.AddComponent<Character>();
		character.head = Make("Head", player.transform).transform;
		character.head.localPosition = new Vector3(0, 1, 0);

		GameObject cam = Make("Main Camera");
		cam.transform.position = new Vector3(0, 5, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = false;
		CameraControl camControl = cam.AddComponent<CameraControl>();
		camControl.target = player.transform;
		camControl.GlobalControl = gc;
		camControl.camAngleMin = -30; camControl.camAngleMax = 30;
		camControl.clouds = Make("Clouds", cam.transform).AddComponent<ParticleSystem>();

		GameObject fader = Make("Fader");
		fader.AddComponent<Camera>().enabled = false;
		fader.AddComponent<Fader>().fadeMat = new Material();

		GameObject chunks = Make("ChunkManager");
		chunks.tag = "chunkManager";
		chunks.AddComponent<LevelChunkManager>().player = player.transform;

		Make("Bomb").AddComponent<Bomb>().transform.position = new Vector3(0, 0, 120);

		Portal portal = Make("Portal").AddComponent<Portal>();
		portal.transform.position = new Vector3(0, 0, 150);
		portal.body = portal.gameObject.AddComponent<Rigidbody>();
		portal.pivot = Make("Pivot", portal.transform).transform;
		portal.pivotZ = Make("PivotZ", portal.pivot).transform;
		portal.boxPiece1 = Make("BoxPiece1", portal.pivotZ).transform;
		portal.boxPiece2 = Make("BoxPiece2", portal.pivotZ).transform;

		Tutorial tutorial = Make("Tutorial").AddComponent<Tutorial>();
		tutorial.transType = 3;
		tutorial.transDuration = 1;
		tutorial.startingObject = Block("StartBlock", 10);
		tutorial.endingObject = Block("EndBlock", 20);
		// Left out of roots, so it stays off after Build.
		tutorial.transFX = Make("TransFX", null, false);

		advertNew ads = Make("Ads").AddComponent<advertNew>();
		ads.rewardedID_Android = "reward-code";
		ads.interstitialID_Android = "interstitial-code";
		ads.appID_Android = "app-id";
		ads.channelName_Android = "local";
		ads.gcScript = gc;

		Make("Facebook").AddComponent<fbScript>();

		// The level's prefabs: assets, kept under an object that is never active.
		Transform prefabs = Make("Prefabs", null, false).transform;
		// Prefabs is never switched on, so these scripts never wake; only the pool copies do.
		crate cratePrefab = Make("CratePrefab", prefabs).AddComponent<crate>();
		cratePrefab.crates = new Transform[3];
		// Pieces sit at local x i - 1, that is -1, 0 and 1, kinematic so the player loop leaves
		// them still, with colliders off.
		for (int i = 0; i < 3; i++) {
			GameObject piece = Make("CratePiece" + i, cratePrefab.transform);
			piece.transform.localPosition = new Vector3(i - 1, 0, 0);
			piece.transform.localScale = new Vector3(3, 3, 3);
			piece.AddComponent<Rigidbody>().isKinematic = true;
			piece.AddComponent<BoxCollider>().enabled = false;
			cratePrefab.crates[i] = piece.transform;
		}
		airObstacle obstaclePrefab = Make("AirObstaclePrefab", prefabs).AddComponent<airObstacle>();
		obstaclePrefab.player = player.transform;

		// Awake and OnEnable run here, root by root in creation order; Start waits for the first
		// frame PlayerLoop runs.
		foreach (GameObject root in roots) root.SetActive(true);
		// The copy, named CratePrefab(Clone), is a new top-level object placed at z 50 and filed
		// as Crate, since Make never saw it.
		objects["Crate"] = PoolBoss.SpawnInPool(cratePrefab.transform, new Vector3(0, 0, 50), Quaternion.identity).gameObject;
		objects["AirObstacle"] = PoolBoss.SpawnInPool(obstaclePrefab.transform, new Vector3(0, 10, 80), Quaternion.identity).gameObject;
		return objects;
	}
}
