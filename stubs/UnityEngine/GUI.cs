// Stand-in for Unity's immediate-mode GUI: DrawTexture records the texture in Host.Drawn for this frame.
namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
			Host.Drawn.Add(image);
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color;
	}
}
