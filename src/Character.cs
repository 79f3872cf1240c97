using UnityEngine;

/// <summary>
/// The player's state that the camera reads.
/// </summary>
public class Character : MonoBehaviour {

	public bool launched;
	public float jetpackTime;
	public Transform head;
}
