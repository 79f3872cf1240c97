// Stand-in for the sound library: no audio plays here, so it logs the sound that would.
using UnityEngine;

public static class SSAudioController {
	public static void Play (string name) {
		Debug.Log("Sound " + name);
	}
}
