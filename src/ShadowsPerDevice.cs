/*
 * Sets shadows once in Awake for the listed renderers and lights, from values that
 * DeviceSpecificationCheck stored in StaticVariables: casting, receiving and light shadows go off
 * together or on together, with lights on hard shadows. If DeviceSpecificationCheck.Start has not
 * yet run, the statics still hold false and 0, so shadows are turned off.
 */
using UnityEngine;

public class ShadowsPerDevice : MonoBehaviour
{
    public MeshRenderer[]   ObjectsCastingShadows;
    public MeshRenderer[]   ObjectsReciveingShadows;
    public Light[]          Lights;
    private int CastShadowsLength;
    private int ReciveShadowsLength;
    private int LightsLength;

    void Awake ()
    {        
        // Unassigned arrays count as length 0, so the loops below do nothing for them.
        CastShadowsLength   =   ObjectsCastingShadows != null ? ObjectsCastingShadows.Length : 0;
        ReciveShadowsLength =   ObjectsReciveingShadows != null ? ObjectsReciveingShadows.Length : 0;
        LightsLength        =   Lights != null ? Lights.Length : 0;

        // Either no shadow support or under 1000 MB disables shadows: a 2048 MB device with
        // support enables them, and a 512 MB device with support disables them.
        if(!StaticVariables.supportShadows || StaticVariables.SystemMemorySize<1000)
            DisableShadows();
        else if(StaticVariables.supportShadows || StaticVariables.SystemMemorySize>=1000)
            EnableShadows();        
    }
    
    void Update ()
    {
        
    }
    
    private void DisableShadows() 
    {
        for(int i=0;i<CastShadowsLength;i++)
            ObjectsCastingShadows[i].shadowCastingMode   =   UnityEngine.Rendering.ShadowCastingMode.Off;
        
        for(int i=0;i<ReciveShadowsLength;i++)
            ObjectsReciveingShadows[i].receiveShadows   =   false;
        
        for(int i=0;i<LightsLength;i++)
            Lights[i].shadows                           =   LightShadows.None;
    }
    
    private void EnableShadows() 
    {
        for(int i=0;i<CastShadowsLength;i++)
            ObjectsCastingShadows[i].shadowCastingMode   =   UnityEngine.Rendering.ShadowCastingMode.On;
        
        for(int i=0;i<ReciveShadowsLength;i++)
            ObjectsReciveingShadows[i].receiveShadows   =   true;
        
        for(int i=0;i<LightsLength;i++)
            Lights[i].shadows                           =   LightShadows.Hard;
    }
}
