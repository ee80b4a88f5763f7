using UnityEngine;

/// <summary>
/// Turns the parent animator on or off with camera visibility; the renderer is turned on when seen.
/// </summary>
public class RendrerPerformanceOptimization : MonoBehaviour
{
    private MeshRenderer                 meshRendrer;
    private SkinnedMeshRenderer          skinMeshRendrer;
    private Animator                     anim;
    

    void Awake () 	
	{		
        // MeshRenderer wins if both exist; only one of the two renderers is ever toggled.
        if(GetComponent<MeshRenderer>())
        {
            meshRendrer                 =   GetComponent<MeshRenderer>();
        }
        else if(GetComponent<SkinnedMeshRenderer>())
        {
            skinMeshRendrer             =   GetComponent<SkinnedMeshRenderer>();
        }
        
        if(GetComponentInParent<Animator>())
        {
            anim                        =   GetComponentInParent<Animator>();
        }
	}
    
    /// <summary>
    /// Unity calls these only while a renderer on this object is enabled, so the renderer stays on
    /// while unseen; otherwise no visibility call would come to turn it on again.
    /// </summary>
    void OnBecameVisible()
    {
        if(meshRendrer)
            meshRendrer.enabled         =   true;
        else if(skinMeshRendrer)
            skinMeshRendrer.enabled     =   true;
        
        // The parent animator is shared, so any child going invisible stops animation for the
        // whole character.
        if(anim)
            anim.enabled                =   true;
    }
    
    void OnBecameInvisible()
    {
        if(anim)
            anim.enabled                =   false;
    }
}
