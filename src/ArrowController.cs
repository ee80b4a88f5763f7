using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ArrowController class.
/// 			
/// Controls the hint arrow pointing in direction of pick up.
/// </summary>
public class ArrowController : MonoBehaviour
{
    GameObject arrow, currTarget;
    GameObject player;
    Rigidbody[] animals;
    Dictionary<int, string> targets;

    // Use this for initialization
    void Start()
    {
        arrow = this.gameObject;
        // Cached once at Start; rigidbodies created later are not in this array.
        animals = GameObject.FindObjectsOfType<Rigidbody>();
        player = GameObject.FindWithTag("Player");

        targets = new Dictionary<int, string>();
        populateObjectiveDictionary();
    }

    void LateUpdate()
    {
        if (arrow != null && currTarget != null)
            arrow.transform.LookAt(currTarget.transform.position); // Look at the target's transform
    }

    public void EnableHintArrow(List<int> objectives)
    {
        // Targets farther than 1000 units are never chosen.
        float currDist = 1000; // Arbitrarily large if none closer
        // The objectives argument is not used; every object tagged Hud is a candidate.
        GameObject[] hudObjects = GameObject.FindGameObjectsWithTag("Hud");

        // Find closest target
        for (int i = 0; i < hudObjects.Length; ++i)
        {
            // Looks up the player again in case it did not exist yet at Start.
            if (!player)
                player = GameObject.FindWithTag("Player");

            float dist = Vector3.Distance(player.transform.position, hudObjects[i].transform.position);

            if (dist < currDist)
            {
                // Keeps the previous target if no Hud object is closer than 1000 units.
                currTarget = hudObjects[i];
                currDist = dist;
            }
        }
    }

    public void UpdateArrowTarget()
    {
    }

    public void EnableHintArrow()
    {
    }

    void populateObjectiveDictionary()
    {
    }

    string getObjectiveName(int key)
    {
        // Throws KeyNotFoundException for a key that was never added.
        return targets[key];
    }
}
