/*
 * Each frame moves the attached reflection probe to the main camera's position mirrored through y
 * = 0, then renders the probe.
 */
using UnityEngine;

public class RealtimeReflection : MonoBehaviour {

	private ReflectionProbe probe;

	void Awake () {
		probe = GetComponent<ReflectionProbe> ();
	}

	void Update () {
		probe.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y * -1, Camera.main.transform.position.z);
		probe.RenderProbe ();
	}

}
