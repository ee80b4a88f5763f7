// Stand-in for Unity's Rigidbody and ConstantForce: velocity, mass, drag, gravity and forces, integrated by Physics.Step.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;
		internal Vector3 pending;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) {
				return;
			}
			switch (mode) {
			case ForceMode.Force: pending += force / mass; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			}
		}

		public void MovePosition(Vector3 position)
		{
			transform.position = position;
		}
	}

	// A steady force on the Rigidbody of its object, applied by Physics.Step.
	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}
}
