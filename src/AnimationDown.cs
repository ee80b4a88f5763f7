/*
 * Slides its object into place with iTween on start, unless the object is named
 * AnimalDescriptionPanel; CloseAnimate slides it away.
 */
using UnityEngine;

public class AnimationDown : MonoBehaviour
{
	void Start()
	{
        if (this.gameObject.name != "AnimalDescriptionPanel")
        {
            OpenAnimate();
        }
	}

	public void OpenAnimate()
	{
		// MoveFrom places the object at y 1.0 and tweens it back to its current position over two
		// seconds.
		iTween.MoveFrom( this.gameObject, iTween.Hash( "y", 1.0f, "time", 2.0f ) );
	}

	public void CloseAnimate()
	{
		iTween.MoveTo( this.gameObject, iTween.Hash( "y", 3.0f, "time", 2.0f ) );
	}
}
