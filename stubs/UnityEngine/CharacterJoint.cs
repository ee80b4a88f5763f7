// Stand-in for Unity's CharacterJoint: carries its connected body rigidly with its own body; breaks at break force 0.
namespace UnityEngine
{
	public struct SoftJointLimit
	{
		public float limit;
	}

	public class CharacterJoint : Component
	{
		public float breakForce = float.PositiveInfinity;
		public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit, swing2Limit;
		public bool enableProjection;
		Rigidbody held;
		Vector3 offset;

		// The connected body keeps the offset it has, in this body's frame, when it is connected.
		public Rigidbody connectedBody {
			get { return held; }
			set {
				held = value;
				if (value != null) {
					offset = Quaternion.Inverse(transform.rotation) * (value.transform.position - transform.position);
				}
			}
		}

		// Called by Physics.Step each fixed step.
		internal void Step()
		{
			if (breakForce <= 0f) {
				Destroy(this);
				return;
			}
			if (held == null) {
				return;
			}
			held.transform.position = transform.position + transform.rotation * offset;
			Rigidbody own = GetComponent<Rigidbody>();
			held.velocity = own != null ? own.velocity : Vector3.zero;
		}
	}
}
