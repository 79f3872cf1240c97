/*
 * Keeps one persistent instance that initializes the Facebook SDK if needed, and reports app
 * activation on start and whenever the app resumes.
 */
using UnityEngine;
using Facebook.Unity;

public class fbScript : MonoBehaviour {
	public static fbScript instance;

	public string adStatus = "true";

	private void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this.gameObject) {
			Destroy(this.gameObject);
		}

		DontDestroyOnLoad(gameObject);
	}

	// Start is called before the first frame update
	void Start () {
		if (FB.IsInitialized) {
			FB.ActivateApp();
		} else {
			FB.Init(() => {
				FB.ActivateApp();
			});
		}
	}	

	void OnApplicationPause (bool pauseStatus) {
		// A pauseStatus of false means the app is resuming, so activation is reported only then.
		if (!pauseStatus) {
			if (FB.IsInitialized) {
				FB.ActivateApp();
			} else {
				FB.Init(() => {
					FB.ActivateApp();
				},
				null,
				null);
			}
		}
	}
}
