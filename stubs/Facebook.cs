// Stand-in for the Facebook SDK (Facebook.Unity, Facebook.MiniJSON): a sign-in and analytics service,
// not run here. Init marks the SDK initialised and calls back; ActivateApp logs the activation.
using UnityEngine;

namespace Facebook.Unity {

	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isUnityShown);

	public static class FB {
		public static bool IsInitialized { get; private set; }

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null) {
			IsInitialized = true;
			onInitComplete?.Invoke();
		}

		public static void ActivateApp () {
			Debug.Log("FB ActivateApp");
		}
	}
}

namespace Facebook.MiniJSON {

	public static class Json {
		public static string Serialize (object obj) {
			return System.Text.Json.JsonSerializer.Serialize(obj);
		}
	}
}
