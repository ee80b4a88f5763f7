using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the gameplay panels for the game states that have one. The panels are prefabs; each
/// panel destroys itself (by its tag) when it closes.
/// </summary>
public class SubMenuManager : SingeltonBase<SubMenuManager>
{
	GameObject currentPanel;

	public void SwitchMenu (GameManager.GameState state)
	{
		switch (state) {
		case GameManager.GameState.PAUSEMENU:
			currentPanel = (GameObject)Instantiate (Resources.Load ("uGUIMenus/LevelExit"));
			break;

		case GameManager.GameState.LEVELCOMPLETE:
			currentPanel = (GameObject)Instantiate (Resources.Load ("uGUIMenus/LevelComplete"));
			break;

		case GameManager.GameState.LEVELFAIL:
			currentPanel = (GameObject)Instantiate (Resources.Load ("uGUIMenus/LevelFail"));
			break;
		}
	}

	/// <summary>
	/// Shows the backdrop (the root Image) of the panel opened last.
	/// </summary>
	public void EnableBackground ()
	{
		currentPanel.GetComponent<Image> ().enabled = true;
	}
}
