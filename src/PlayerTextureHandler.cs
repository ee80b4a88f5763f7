/*
 * On awake, gives this object's SkinnedMeshRenderer material[0] when UserPrefs.playerID is 3, and
 * material[1] for any other id.
 */
using UnityEngine;

public class PlayerTextureHandler : MonoBehaviour 
{
    public Material[] material;
	void Awake () 
	{
		setTexture();
	}

	public void setTexture()
	{
		SkinnedMeshRenderer rend = GetComponent<SkinnedMeshRenderer>();
        if (UserPrefs.playerID == 3)
        {
            rend.material = material[0];
        }
        else
        {
            rend.material =material[1];
        }
	}
}
