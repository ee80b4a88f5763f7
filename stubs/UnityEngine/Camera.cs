// Stand-in for Unity's Camera: plain settings, Camera.main by tag, and a perspective screen-point ray.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float farClipPlane = 1000f;
		public Color backgroundColor;
		public float[] layerCullDistances = new float[32];

		public static Camera main {
			get {
				foreach (GameObject go in Host.Live) {
					if (go.activeInHierarchy && go.CompareTag("MainCamera")) {
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled) {
							return c;
						}
					}
				}
				return null;
			}
		}

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// a point is in view when it is in front of the camera, within the far clip distance and the field of view
		internal bool Sees(Vector3 world)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float t = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0) * v.z;
			return v.z > 0f && v.z <= farClipPlane && Math.Abs(v.y) <= t && Math.Abs(v.x) <= t * pixelWidth / pixelHeight;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float t = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
			float x = (position.x / pixelWidth * 2f - 1f) * t * pixelWidth / pixelHeight;
			float y = (position.y / pixelHeight * 2f - 1f) * t;
			return new Ray(transform.position, (transform.rotation * new Vector3(x, y, 1f)).normalized);
		}
	}
}
