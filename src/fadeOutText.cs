/*
 * Fades the renderer's material alpha by 0.01 each frame once Start enables fading; from alpha 1
 * this takes about 100 frames.
 */
using UnityEngine;

public class fadeOutText : MonoBehaviour
{
	bool fadeIn = false;
	bool fadeOut = false;
	float fadeSpeed = 0.01f;
	float maxAlpha = 1f, minAlpha = 0f;
	private Color color;

	void Awake()
	{
		color = GetComponent<Renderer>().material.color;
	}

	void Start()
	{
		fadeOut = true;
	}

	void Update()
	{
		if (fadeOut && color.a > minAlpha)
			FadeOut ();
		GetComponent<Renderer>().material.color = color;
	}

	void FadeOut()
	{
		color.a -= fadeSpeed;
	}
}
