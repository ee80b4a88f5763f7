// Stands in for the standard assets' SmoothFollow camera script: keeps the camera behind and above its target.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
		public float distance = 10f;
		public float height = 5f;
		public float rotationDamping = 7f;
		// Yaw in degrees added to the target's heading (camera drag).
		public float RotationY;

		void LateUpdate()
		{
			if (!target) {
				return;
			}
			float yaw = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y + RotationY, rotationDamping * Time.deltaTime);
			transform.position = target.position - Quaternion.Euler(0f, yaw, 0f) * Vector3.forward * distance + Vector3.up * height;
			transform.LookAt(target.position);
		}
	}
}
