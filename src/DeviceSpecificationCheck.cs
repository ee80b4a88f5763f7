/*
 * Copies the device's system memory, graphics memory and shadow support into StaticVariables and
 * picks quality level 0 or 1 from the memory size; the onlyOnce flag makes every later Start skip
 * all of it.
 */
using UnityEngine;

public class DeviceSpecificationCheck : MonoBehaviour
{
    private int     lowMemoryLimit;

    void Start ()
    {
        if(!StaticVariables.onlyOnce)
        {   
            lowMemoryLimit          =   1024;
            StaticVariables
                            .SystemMemorySize           =   SystemInfo.systemMemorySize;                     
            StaticVariables
                            .videoGraphicsMemorySize    =   SystemInfo.graphicsMemorySize;            
            StaticVariables.supportShadows              =   SystemInfo.supportsShadows;
            
            // Memory is in megabytes: a 1024 MB device gets level 0, a 2048 MB device gets level
            // 1.
            if(StaticVariables.SystemMemorySize <=lowMemoryLimit)
                                                   QualitySettings.SetQualityLevel(0,true);
                
            
            else
                                                   QualitySettings.SetQualityLevel(1,true);
                
            StaticVariables.onlyOnce                     =   true;
        }    
    }
}
