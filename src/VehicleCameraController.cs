using UnityEngine;

/// <summary>
/// Car camera: while enabled it follows the driven vehicle (target, set by EventHandler) from
/// behind and above.
/// </summary>
public class VehicleCameraController : MonoBehaviour {

	public Transform target;
	public float distance = 8.0f;
	public float height = 3.0f;
	public float damping = 5.0f;

	void LateUpdate () {
		Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
		transform.LookAt (target);
	}
}
