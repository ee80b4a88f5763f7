// Stand-in for Unity's lights, reflection probes, render and quality settings: plain state.
namespace UnityEngine
{
	public class ReflectionProbe : Behaviour
	{
		/// <summary>
		/// This stub renders nothing and always returns 0, whereas Unity starts a probe render and
		/// returns its id.
		/// </summary>
		public int RenderProbe() { return 0; }
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightShadows shadows;
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		static RenderSettings() { Host.Resetting += Init; Init(); }
		internal static void Init() { skybox = null; fog = false; fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); fogDensity = 0.01f; }
	}

	public static class QualitySettings
	{
		static int level;
		static QualitySettings() { Host.Resetting += () => level = 0; }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
	}
}
