// Stand-in for Unity's UI Graphic, Image and Text: colour, sprite, fill, text; CrossFadeAlpha moves canvasRenderer's alpha over time.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		float fadeFrom, fadeTo, fadeTime, fadeElapsed;
		bool fading, fadeUnscaled;

		public CanvasRenderer canvasRenderer {
			get {
				CanvasRenderer r = GetComponent<CanvasRenderer>();
				return r != null ? r : gameObject.AddComponent<CanvasRenderer>();
			}
		}

		// Runs at once when the duration is 0 or the object is inactive; else one fade at a time, replacing any running one.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			CanvasRenderer r = canvasRenderer;
			fading = false;
			if (r.GetAlpha() == alpha) {
				return;
			}
			if (duration <= 0f || !gameObject.activeInHierarchy) {
				r.SetAlpha(alpha);
				return;
			}
			fadeFrom = r.GetAlpha();
			fadeTo = alpha;
			fadeTime = duration;
			fadeElapsed = 0f;
			fadeUnscaled = ignoreTimeScale;
			fading = true;
		}

		protected internal override void OnCloned(Object original)
		{
			base.OnCloned(original);
			fading = false;
		}

		internal static void StepAll(float dt, float unscaledDt)
		{
			foreach (Graphic g in Physics.Components<Graphic>()) {
				if (g != null && g.fading) {
					g.fadeElapsed += g.fadeUnscaled ? unscaledDt : dt;
					float t = g.fadeElapsed >= g.fadeTime - 1e-5f ? 1f : g.fadeElapsed / g.fadeTime;
					g.canvasRenderer.SetAlpha(g.fadeFrom + (g.fadeTo - g.fadeFrom) * t);
					g.fading = t < 1f;
				}
			}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}
}
