// Stands in for the on-screen joystick plug-in: the device (example or test) sets the stick, the game reads `position`.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	Vector2 stick;

	// Each axis in -1..1; a disabled joystick reads as centred.
	public Vector2 position {
		get { return enabled ? stick : new Vector2(0f, 0f); }
		set { stick = value; }
	}
}
