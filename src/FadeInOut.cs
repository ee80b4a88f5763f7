using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades groups of UI texts and images together. The fades run in real time, so they also work
/// while the game is paused.
/// </summary>
public class FadeInOut : SingletonForScripts<FadeInOut>
{
	public void CrossFade (Text[] texts, Image[] images, float alpha, float duration)
	{
		foreach (Text text in texts) {
			text.CrossFadeAlpha (alpha, duration, true);
		}
		foreach (Image image in images) {
			image.CrossFadeAlpha (alpha, duration, true);
		}
	}
}
