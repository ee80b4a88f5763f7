using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gathers the menu's child texts and images so other panels (the mission briefing) can fade them.
/// </summary>
public class MainMenuListener : MonoBehaviour {

	[HideInInspector]
	public Image[] Images;
	[HideInInspector]
	public Text[] Text;

	void Awake()
	{
		Images = GetComponentsInChildren<Image> ();
		Text = GetComponentsInChildren<Text> ();
	}
}
