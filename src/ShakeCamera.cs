using UnityEngine;

/// <summary>
/// Marks the camera that shakes on hits; fetched by GoatFaceTrigger, no member is called.
/// </summary>
public class ShakeCamera : MonoBehaviour {
}
