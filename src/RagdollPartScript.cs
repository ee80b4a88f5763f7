using UnityEngine;

// This script goes on each part of the ragdoll
public class RagdollPartScript : MonoBehaviour {
}
