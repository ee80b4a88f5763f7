/*
 * Swaps a human from its animated model to its ragdoll: the ragdoll takes the model's position and
 * rotation and is activated, then the model is deactivated and destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class HumanToggle : MonoBehaviour
{
    public GameObject       prefabSimple;
    public  GameObject      prefabRagdoll;
    
    public void Toggle()
    {
        prefabRagdoll
                    .transform.position     =   prefabSimple.transform.position;
        prefabRagdoll
                     .transform.rotation    =   prefabSimple.transform.rotation;
        prefabRagdoll
                    .SetActive(true);
        prefabSimple
                    .SetActive(false);
        Destroy(prefabSimple);
    }
}
