/*
 * Shows and hides an event panel by setting its canvas group alpha; the panel starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreEventManager : SingletonForScripts<ScoreEventManager>
{
	const float eventPanelTime=4f;
	public CanvasGroup	eventCanvasGroup;
	public Text eventText;
	
	
	
	// Use this for initialization
	void Start ()
	{
		hideEventPanel ();
	}

	public void showEventPanel()
	{
		eventCanvasGroup.alpha = 1f;
		
	}
	
	public void HideScore ()
	{
		// Invoked by its name as a string after 2 s, so renaming hideEventPanel breaks the delayed
		// hide.
		Invoke ("hideEventPanel", 2f);
	}
	
	public void hideEventPanel ()
	{
		eventCanvasGroup.alpha = 0;
		
	}
}
