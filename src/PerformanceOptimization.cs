/*
 * Runs each physics step, comparing every non-null entry of allStaticObjects with the
 * Player-tagged object found once in Awake; if no such object exists at Awake, nothing is ever
 * toggled.
 */
using UnityEngine;

/// <summary>
/// Shows each listed object only while it is within staticObjectsDistanceLimit units of the player.
/// </summary>
public class PerformanceOptimization :SingeltonBase<PerformanceOptimization> 
{
    public   GameObject[]         allStaticObjects;
    public  int                 staticObjectsDistanceLimit;
    private GameObject              player;
    
    
    void Awake()
    {
        
        player = GameObject.FindWithTag("Player");
    }
    void FixedUpdate()
    {
        if(player)
        {
            foreach (GameObject mGO in allStaticObjects) 
            {
                // Null entries are skipped; the else pairs with the distance test, so an object
                // exactly at the limit is hidden.
                if(mGO != null)
                    if(Vector3.Distance(mGO.transform.position, player.transform.position) < staticObjectsDistanceLimit) 
                    {
                        mGO.SetActive(true);
                    }
                else 
                    {
                        mGO.SetActive(false);
                    }
            }
        }
        
    }
}
