using UnityEngine;

/// <summary>
/// Added by PreyRigidbodyFPSDrop to each body of a prey; no member is called.
/// </summary>
public class RigidBodyFPSDrop : MonoBehaviour {
}
