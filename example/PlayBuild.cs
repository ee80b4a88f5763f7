// Small makers for the gameplay scene: placed objects, box and sphere colliders, bodies, renderers, paths.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static class PlayBuild
	{
		public static Vector3 V(float x, float y, float z)
		{
			return new Vector3(x, y, z);
		}

		// an object at a world position (and yaw), under parent when given
		public static GameObject At(string name, GameObject parent, Vector3 position, float yaw = 0f, string tag = null, bool active = true)
		{
			GameObject go = Obj(name, parent, tag, active);
			go.transform.position = position;
			go.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
			return go;
		}

		// a box standing on its object's origin (centre raised by half its height)
		public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
		{
			BoxCollider b = go.AddComponent<BoxCollider>();
			b.size = size;
			b.center = new Vector3(0f, size.y * 0.5f, 0f);
			b.isTrigger = trigger;
			return b;
		}

		public static SphereCollider Sphere(GameObject go, float radius, bool trigger = true)
		{
			SphereCollider s = go.AddComponent<SphereCollider>();
			s.radius = radius;
			s.isTrigger = trigger;
			return s;
		}

		public static Rigidbody Body(GameObject go, float mass = 1f, bool kinematic = false, bool gravity = true)
		{
			Rigidbody r = go.AddComponent<Rigidbody>();
			r.mass = mass;
			r.isKinematic = kinematic;
			r.useGravity = gravity;
			return r;
		}

		public static T Look<T>(GameObject go, Material m = null) where T : Renderer
		{
			T r = go.AddComponent<T>();
			r.material = m ?? Mat(go.name);
			return r;
		}

		public static ParticleSystem Fx(string name, GameObject parent)
		{
			return Obj(name, parent).AddComponent<ParticleSystem>();
		}

		// a parent whose children are the points, in order
		public static GameObject Path(string name, params Vector3[] points)
		{
			GameObject p = Obj(name);
			for (int i = 0; i < points.Length; i++) At(name + "Point" + i, p, points[i]);
			return p;
		}

		// the object's RectTransform (UI elements that code moves by anchoredPosition or tests for touches)
		public static RectTransform Rect(GameObject go)
		{
			RectTransform r = go.GetComponent<RectTransform>();
			return r != null ? r : go.AddComponent<RectTransform>();
		}

		public static Texture2D[] Texs(params string[] names)
		{
			Texture2D[] t = new Texture2D[names.Length];
			for (int i = 0; i < names.Length; i++) t[i] = Tex(names[i]);
			return t;
		}
	}
}
