/*
 * Pulses an image's alpha forever, fading in over one second and then out over one second; the
 * fades follow Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ImageFader : MonoBehaviour {

	public Image img;

	// Use this for initialization
	void Start () {

		StartCoroutine (Fade ());
	
	}

	IEnumerator Fade(){

		while (true) {

			img.CrossFadeAlpha (1f, 1f, false);

			yield return new WaitForSeconds (1f);

			img.CrossFadeAlpha (0f, 1f, false);

			yield return new WaitForSeconds (1f);

		}
	
	}

}
