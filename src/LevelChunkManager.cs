/*
 * Only holds the player's Transform, which Scene.Build wires in.
 */
using UnityEngine;

public class LevelChunkManager : MonoBehaviour {

	public Transform player;
}
