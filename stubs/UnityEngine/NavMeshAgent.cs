// Stand-in for Unity's NavMeshAgent: moves straight toward its destination at its speed, each frame (Animator.StepAll).
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		bool hasPath;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			// Always true in this stub; Unity's SetDestination returns false when the destination
			// cannot be requested.
			return true;
		}

		internal static void StepAll(float dt)
		{
			foreach (NavMeshAgent a in Physics.Components<NavMeshAgent>()) {
				if (a != null && a.enabled && a.hasPath) {
					Vector3 to = a.destination - a.transform.position;
					if (to.sqrMagnitude > 1e-8f) {
						a.transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z).sqrMagnitude > 1e-8f ? new Vector3(to.x, 0, to.z) : a.transform.forward);
					}
					a.transform.position = Vector3.MoveTowards(a.transform.position, a.destination, a.speed * dt);
				}
			}
		}
	}
}
