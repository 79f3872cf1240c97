/*
 * Breaks the portal apart on request. It spins the pivot to a random roll, orbits pivotZ and both
 * box pieces randomly about the pivot's up axis, and resets and tilts each piece. It then launches
 * the body with random yaw and spin.
 */
using UnityEngine;
using DarkTonic.PoolBoss;

public class Portal : MonoBehaviour {
	
	public Rigidbody body;
	public Transform pivot;
	public Transform pivotZ;
	public Transform boxPiece1;
	public Transform boxPiece2;
	public Vector4 boxCorners1;
	public Vector4 boxCorners2;
	
	public void BreakApart () {
		pivot.eulerAngles = new Vector3(pivot.eulerAngles.x, pivot.eulerAngles.y, Random.Range (0f, 360f));
		pivotZ.RotateAround(pivot.position, pivot.up, Random.Range(-360f, 360f));
		boxPiece1.localEulerAngles = Vector3.zero;
		boxPiece1.RotateAround(pivot.position, pivot.up, Random.Range(-40f, 40f));
		boxPiece1.RotateAround(boxPiece1.position, boxPiece1.forward, Random.Range(-40f, 40f));
		boxPiece2.localEulerAngles = Vector3.zero;
		boxPiece2.RotateAround(pivot.position, pivot.up, Random.Range(-40f, 40f));
		boxPiece2.RotateAround(boxPiece2.position, boxPiece2.forward, Random.Range(-40f, 40f));
		// Launch is (0, 10, 15 to 30) rotated up to ±10° about world up.
		body.velocity = Quaternion.AngleAxis(Random.Range(-10f, 10f), Vector3.up) * new Vector3(0, 10, 25 + Random.Range(-10f, 5f));
		body.angularVelocity = new Vector3(Random.Range (-10f, 10f), Random.Range (-10f, 10f), Random.Range (-10f, 10f));
	}
	
}
