/*
 * Chase camera for a Rigidbody target. Update pins the camera's x to the target every frame, while
 * FixedUpdate works out an orbit angle, distance, look offset and field of view from the target's
 * velocity and the GlobalControl flags, then eases y, z, rotation and FOV toward them. Start
 * caches components and calls Initialize, which must have run before FixedUpdate reads targetBody
 * and charScript.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class CameraControl : MonoBehaviour {
	
	private Transform tr;
	private Rigidbody targetBody;
	private Camera cam;
	private float initialFov;
	private Vector3 offsetDir = new Vector3(0, 0.5f, -0.5f);
	private float fovSpeed = 10f;
	private Vector3 lookTemp = Vector3.zero;
	private Vector3 lookOffset = Vector3.zero;
	public Transform target;
	private Character charScript;
	private float dist;
	public float camAngleMin;
	public float camAngleMax;
	public float camAngleOffset;
	private float dirCircle;
	private Vector3 targetPos;
	private float targetFov;
	private VignetteAndChromaticAberration vignette;
	public ParticleSystem clouds;
	private Transform cloudTr;
	private Vector3 initialPos;
	private Quaternion initialRot;
	
	public GlobalControl GlobalControl;

	void Start () {
		tr = transform;
		cam = GetComponent<Camera>();
		// Re-read on every FixedUpdate as well, so a changed fov setting takes effect.
		initialFov = this.GlobalControl.fov;
		targetFov = initialFov;
		cloudTr = clouds.transform;
		initialPos = tr.position;
		initialRot = tr.rotation;
		vignette = GetComponent<VignetteAndChromaticAberration>();
		Initialize();
		clouds.Clear();
	}
	
	void Update () {
		if(GlobalControl.menuOn == false){
			tr.position = new Vector3(target.position.x, tr.position.y, tr.position.z);
		}
	}

	void FixedUpdate () {
		initialFov = this.GlobalControl.fov;
		// Velocity direction in the y-z plane; Atan2(x, y) below turns it into a climb angle.
		Vector2 dirTemp = new Vector2(targetBody.velocity.y, targetBody.velocity.z).normalized;
		if (this.GlobalControl.done) {
			lookTemp.Set(0, 0, 0);
		} else {
			lookTemp.Set(Input.GetAxis("Camera X"), Input.GetAxis("Camera Y"), 0);
		}
		// normalized times magnitude is lookTemp itself, so the offset eases toward half the stick
		// input.
		lookOffset = Vector3.Lerp(lookOffset, lookTemp.normalized * lookTemp.magnitude * 0.5f, 5 * Time.fixedDeltaTime);
		// dirCircle is an orbit angle in degrees; at 170, sin is about 0.17 and cos about -0.98,
		// so the camera sits behind the target and slightly above it.
		if (!charScript.launched) {
			dirCircle = 170;
		} else if (this.GlobalControl.splatDeath) {
			dirCircle = 170;
			targetFov = initialFov - 20;
			fovSpeed = 0.2f;
		} else if (this.GlobalControl.holeFall) {
			dirCircle = Mathf.Lerp(dirCircle, 120, 5 * Time.fixedDeltaTime);
			targetFov = initialFov + 20;
			fovSpeed = 0.2f;
		} else {
			// Only above a speed of about 3.2 (squared 10) are the clouds, angle and FOV updated;
			// slower frames keep the previous values.
			if (targetBody.velocity.sqrMagnitude > 10) {
				cloudTr.position = target.position + targetBody.velocity.normalized * 50;
				cloudTr.rotation = Quaternion.LookRotation((target.position - cloudTr.position).normalized, Vector3.up);
				if (charScript.jetpackTime > 0) {
					dirCircle = 160;
				} else {
					// Example: with vy 0 the angle is -camAngleOffset; at height 10 and z-speed 20
					// the lower clamp is camAngleMin + 30 * 1, and the result plus 180 is eased
					// in.
					dirCircle = Mathf.Lerp(dirCircle, 180 + Mathf.Clamp(Mathf.Atan2(dirTemp.x, dirTemp.y) * Mathf.Rad2Deg - camAngleOffset, camAngleMin + Mathf.Max(0, 20 - target.position.y + 20) * Mathf.Clamp01(targetBody.velocity.z * 0.1f), camAngleMax), 10 * Time.fixedDeltaTime);
				}
				if (targetBody.velocity.z > 150) {
					targetFov = initialFov + 20;
					fovSpeed = 2f;
					if (this.GlobalControl.screenEffects) {
						vignette.enabled = true;
					}
				} else {
					targetFov = initialFov;
					fovSpeed = 2f;
					vignette.enabled = false;
				}
			}
		}
		if (this.GlobalControl.done) {
			vignette.enabled = false;
			clouds.emissionRate = 0;
		} else {
			// Emission follows speed, e.g. speed 50 gives rate 5.
			clouds.emissionRate = targetBody.velocity.magnitude * 0.1f; 
		}
		// The x term is a small sideways lean, at most ±0.05 before normalizing; beyond z-speed
		// 100 the z term grows, pulling the camera further behind.
		offsetDir = Vector3.Lerp(offsetDir, new Vector3(Mathf.Clamp(-targetBody.velocity.x * 0.02f, -1, 1) * 0.05f, Mathf.Sin(dirCircle * Mathf.Deg2Rad), Mathf.Cos(dirCircle * Mathf.Deg2Rad) * Mathf.Max(1, Mathf.Abs(targetBody.velocity.z * 0.01f))).normalized, 10 * Time.fixedDeltaTime);
		if (charScript.jetpackTime > 0) {
			dist = Mathf.Lerp(dist, 7, 10 * Time.fixedDeltaTime);
		} else {
			// Distance scales with speed within 7..10, e.g. speed 40 gives 7.6.
			dist = Mathf.Lerp(dist, Mathf.Clamp(targetBody.velocity.magnitude * 0.19f, 7, 10), 10 * Time.fixedDeltaTime);
		}
		if (!this.GlobalControl.holeFall) {
			// The extra term scales with 0.3 * dist, and subtracting the current forward's z
			// component ties it to where the camera already faces.
			targetPos = target.position + offsetDir * dist + new Vector3(0, -Mathf.Cos(dirCircle * Mathf.Deg2Rad) * 0.7f, Mathf.Clamp(Mathf.Sin(dirCircle * Mathf.Deg2Rad), -0.5f, 0.8f) - Vector3.Dot(tr.forward, Vector3.forward)) * dist * 0.3f;
		} else {
			// During a hole fall x and z are kept, and y drifts slowly toward 20.
			targetPos = Vector3.Lerp(targetPos, new Vector3(targetPos.x, 20, targetPos.z), Time.fixedDeltaTime * 0.2f);
		}
		if(GlobalControl.menuOn == false){
			// y is kept at 1 or above; at a 0.02 s step the z factor is 1, so z snaps to
			// targetPos.z.
			tr.position = new Vector3(tr.position.x, Mathf.Lerp(tr.position.y, Mathf.Max(1, targetPos.y), Time.fixedDeltaTime * 10), Mathf.Lerp(tr.position.z, targetPos.z, Time.fixedDeltaTime * 50));
			if (this.GlobalControl.done && !this.GlobalControl.holeFall && !this.GlobalControl.splatDeath) {
				tr.rotation = Quaternion.Lerp(tr.rotation, Quaternion.LookRotation((charScript.head.position - tr.position).normalized, Vector3.up), Time.fixedDeltaTime * 0.2f);
			} else if (this.GlobalControl.startTime > 0) {
				// startTime acts as the blend: at 1 the rotation is initialRot, and as it falls to
				// 0 the chase view takes over.
				tr.rotation = Quaternion.Lerp(initialRot, Quaternion.LookRotation((-offsetDir + lookOffset), Vector3.up), 1 - this.GlobalControl.startTime);
			} else {
				tr.rotation = Quaternion.LookRotation((-offsetDir + lookOffset), Vector3.up);
			}
			// With FOV effects off, the field of view stays at the base value.
			cam.fieldOfView = this.GlobalControl.fovEffects == true ? Mathf.Lerp(cam.fieldOfView, targetFov, Time.fixedDeltaTime * fovSpeed) : initialFov;
		} else {
			// targetFov is synced so that easing resumes from the base FOV once the menu closes.
			cam.fieldOfView = initialFov;
			targetFov = cam.fieldOfView;
		}
	}
	
	/// <summary>
	/// Caches the target's components; call again after target changes.
	/// </summary>
	public void Initialize () {
		targetBody = target.GetComponent<Rigidbody>();
		charScript = target.GetComponent<Character>();
	}

}
