using UnityEngine;

/// <summary>
/// FenceController class.
/// 			
/// Controls the fence sections. Adds a rigidbody to a section when something
/// other than the ground hits it.
/// </summary>
public class FenceController : MonoBehaviour
{
    void Start()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        // The tag comparison is case-sensitive; any tag other than exactly ground counts as a hit.
        if (!collision.gameObject.tag.Equals("ground") &&
            !gameObject.GetComponent<Rigidbody>())
            gameObject.AddComponent<Rigidbody>();
    }
}
