/*
 * While startFade is set, pulses the CanvasGroup alpha between about 0.2 and 0.8 at 0.8 per
 * second; when startFade is cleared, the group is held fully transparent.
 */
using UnityEngine;

public class FeedPlayerController : MonoBehaviour
{
	private CanvasGroup canvas_group;
	private bool fadeout;
	private bool fadein;
	private float fadeFactor = 0.8f;
	public bool startFade = false;
	
	void Start()
	{
		this.canvas_group = this.GetComponent<CanvasGroup>();
		this.fadein = true;
	}
	void Update()
	{
		if(startFade)
		{
			if(fadeout)
			{
				// Example: starting at 0.8, alpha drops below 0.2 after about 0.75 s, and then the
				// direction flips to fading in.
				this.canvas_group.alpha -= Time.deltaTime * fadeFactor;
				this.fadein = false;
				if(this.canvas_group.alpha < 0.2f)
				{
					this.fadein = true;
					this.fadeout = false;
				}
			}
			else
			{
				this.canvas_group.alpha += Time.deltaTime * fadeFactor;
				this.fadeout = false;
				if(this.canvas_group.alpha > 0.8f)
				{
					this.fadeout = true;
					this.fadein = false;
				}
			}
		}
		else
		{
			this.canvas_group.alpha = 0.0f;
		}
	}
}
