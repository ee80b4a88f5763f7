/*
 * On start, knocks the ragdoll's root rigidbody along the player's forward direction with an
 * impulse of 15 and unparents the ragdoll so it moves on its own.
 */
using UnityEngine;
using System;

public class HumanRagdoll : MonoBehaviour
{
    
    public Rigidbody        root;
    private int             randomNumber;
    private Transform       player;

    void Start()
    {
        randomNumber        =   UnityEngine.Random.Range(10,20);
        player              =   GameObject.FindWithTag("Player").transform;
        root.isKinematic    =   false;
        root
            .AddForce(player.transform.forward*15,ForceMode.Impulse);
        transform.parent    =   null;
    }
    
    void Update()
    {
        
    }
}
