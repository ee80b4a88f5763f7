// Stand-in for Unity's immediate-mode GUI: DrawTexture records the texture and its place in Host.Drawn and Host.DrawnAt for this frame.
namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleToFit }

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
			Host.Drawn.Add(image);
			Host.DrawnAt.Add(position);
		}
	}

	public class GUITexture : Behaviour
	{
	}
}
