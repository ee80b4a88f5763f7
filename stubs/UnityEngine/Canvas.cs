// Stand-in for Unity's UI layout pieces: RectTransform (position in screen pixels on an overlay canvas), Canvas, CanvasGroup, CanvasRenderer.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		// Anchors are taken at the parent's pivot: the anchored position is the local position's x and y.
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect.InverseTransformPoint(screenPoint);
			return true;
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1f;
		public float GetAlpha() { return alpha; }
		public void SetAlpha(float value) { alpha = value; }
	}
}
