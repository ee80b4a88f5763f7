/*
 * Shows the shared attach-human button when a collider whose root is tagged RagdollHuman enters
 * this trigger and no booster is active, and hides it when one leaves.
 */
using UnityEngine;

public class AttachHumanTrigger : MonoBehaviour
{
    
	void Start ()
    {
        
	}
    void OnTriggerEnter(Collider collide)
    {
        if(collide.transform.root.CompareTag("RagdollHuman") && !SingeltonBase<EventHandler>.Instance.boosterActive)
        {
            SingeltonBase<EventHandler>.Instance.AttachHumanButton.SetActive(true);
        }
    }
    void OnTriggerStay(Collider collide)
    {
        
    }
    void OnTriggerExit(Collider collide)
    {
        if(collide.transform.root.CompareTag("RagdollHuman"))
        {
            // Exit hides the button whatever the booster state, so it never stays shown after the
            // human leaves.
            SingeltonBase<EventHandler>.Instance.AttachHumanButton.SetActive(false);
        }
    }
}
