/*
 * Holds a sprite list that GetSprite searches by name, and can destroy the object tagged MainMenu.
 */
using UnityEngine;

public class ReferenceScript : MonoBehaviour
{
	
	public Sprite[] sprites;
	
	GameObject Effect;


	private void DestroyMainMenu ()
	{
		Destroy (GameObject.FindWithTag ("MainMenu"));
	}
	
	internal Sprite GetSprite (string name)
	{
		
		// Linear, case-sensitive search; the first match wins, and null comes back when no name
		// matches or the array is empty.
		for (int i = 0; i < sprites.Length; i++) {
			if (sprites [i].name.Equals (name))
				return sprites [i];
		}
		
		return null;
	}
	
	public void InstantiateEffect ()
	{
	}
	
	
}
