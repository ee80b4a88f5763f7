/*
 * Drives the jetpack while PlayerController's jetPack flag is on. Each frame it casts a ray from
 * raycastPoint along the body's local down axis. It pushes the rigidbody up only when ground lies
 * within 5 units, so lift stops once the ray misses. Meanwhile the goat model eases its local z
 * tilt toward a target that switches between minZRotation and maxZRotation every 2 seconds.
 */
using UnityEngine;

public class PlayerJetPack : MonoBehaviour {


	private PlayerController playerController;
	private Rigidbody rigidbody;
	private RaycastHit hit;
	private Ray ray;
	private float targetZRotation;
	private float timer;
	private bool toggle;

	public float forceFactor;
	public Transform raycastPoint;


	public float minZRotation;
	public float maxZRotation;
	public Transform jetpackGoat;
	public float rotationalSpeed;

	// Use this for initialization
	void Start () {
	
		playerController = GetComponent<PlayerController> ();
		rigidbody = GetComponent <Rigidbody>();

		targetZRotation = minZRotation;

		timer = 2f;

	}
	
	// Update is called once per frame
	void Update () {
	
		if(playerController.jetPack)
		{
			JetPack ();
		}

	}

	private int i;
	void JetPack()
	{
		ray.origin = raycastPoint.position;
		ray.direction = -transform.up;

		if(Physics.Raycast (ray, out hit, 5f))
		{

			rigidbody.AddForce(transform.up * forceFactor, ForceMode.Force);
		}

		// Slerping by deltaTime times rotationalSpeed each frame moves a fraction of the remaining
		// gap, so the tilt eases in.
		jetpackGoat.localRotation = Quaternion.Slerp (jetpackGoat.localRotation, Quaternion.Euler(jetpackGoat.localEulerAngles.x, jetpackGoat.localEulerAngles.y, targetZRotation), Time.deltaTime * rotationalSpeed);

		timer -= Time.deltaTime;
		if(timer < 0f)
		{

			timer = 2f;
			// After the first 2 s toggle becomes true and the target becomes maxZRotation; it
			// flips back on each later interval.
			toggle = !toggle;
			if(toggle)
			{
				targetZRotation = maxZRotation;
			}
			else{
				targetZRotation = minZRotation;
			}
		}

	}
}
