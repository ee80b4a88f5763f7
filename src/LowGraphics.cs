/*
 * Deactivates this GameObject on devices reporting less than 1600 MB of system memory.
 */
using UnityEngine;

public class LowGraphics : MonoBehaviour
{
    public LowGraphics()
    {
        
    }
    public void Awake()
    {
        if(SystemInfo.systemMemorySize<1600)
            LowGraphicsQuality();
    }
    
    private void LowGraphicsQuality()
    {
        this.gameObject     .SetActive(false);
    }
}
