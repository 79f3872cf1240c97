// Stand-in for the vignette screen effect of Unity's standard assets: the renderer does not run here,
// so it is only a component that is enabled or not.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {

	public class VignetteAndChromaticAberration : MonoBehaviour {
	}
}
