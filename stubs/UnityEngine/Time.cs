// Stand-in for Unity's Time: game time advanced by Host.Frame (1/60 s real time a frame, scaled by timeScale).
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static float delta, unscaledDelta;
		internal static bool inFixed;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : delta; } }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
		internal static void Reset()
		{
			now = 0; delta = unscaledDelta = 0; inFixed = false;
			fixedDeltaTime = 0.02f; timeScale = 1f; frameCount = 0;
		}
	}
}
