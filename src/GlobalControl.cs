using UnityEngine;

/// <summary>
/// The game's controller: settings, round state, money and the rewards that ads and shares pay.
/// </summary>
public class GlobalControl : MonoBehaviour {

	/// <summary>
	/// The scene's explosion, shared by every bomb; filled in Awake from the explosion field.
	/// </summary>
	public static Explosion bombExplosion;
	public Explosion explosion;

	public gameStats gameStats;

	public float fov;
	public bool fovEffects;
	public bool screenEffects;

	public bool menuOn;
	public bool done;
	public bool splatDeath;
	public bool holeFall;
	/// <summary>
	/// Set to 1 at a launch; Update counts it down to 0.
	/// </summary>
	public float startTime;
	public double roundMoney;

	public bool trial;
	public bool coinBooster;
	public bool staminaBooster;
	public GameObject skinTrialPanel;
	public bool rewardedAdReady;
	public GameObject[] rewardedAdBtns;
	public bool recording;
	public ParticleSystem fireworksParticles;

	public int curLvl {
		get { return gameStats.level; }
	}

	void Awake () {
		bombExplosion = explosion;
	}

	void Start () {
		gameStats.initialize();
	}

	void Update () {
		if (startTime > 0) {
			startTime = Mathf.Max(0, startTime - Time.deltaTime);
		}
	}

	/// <summary>
	/// Adds to the coins earned this round, twice the amount while the coin booster is on.
	/// </summary>
	public void addMoney (int amount) {
		roundMoney += coinBooster ? amount * 2 : amount;
	}

	/// <summary>
	/// Banks the round's coins times the multiplier.
	/// </summary>
	public void giveGameoverMoney (int multiplier) {
		bankMoney(roundMoney * multiplier);
		roundMoney = 0;
	}

	public void giveShareReward () {
		bankMoney(gameStats.reward);
	}

	private void bankMoney (double amount) {
		gameStats.money += amount;
		ES2.Save(gameStats.money, "money");
	}

	public void toggleTrial () {
		trial = !trial;
	}

	public void enableSkinTrialPanel () {
		skinTrialPanel.SetActive(true);
	}

	public void activateCoinBooster () {
		coinBooster = true;
	}

	public void activateStaminaBooster () {
		staminaBooster = true;
	}

	public void fireworks () {
		fireworksParticles.Play();
	}
}
