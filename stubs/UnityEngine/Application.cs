// Stand-in for Unity's Application, Resources and Debug: scene loads through Host, prefabs by path, log to Host.Log.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath = Path.Combine(Path.GetTempPath(), "unity-standin-data");
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate = -1;
		/// <summary>
		/// Unlike Unity's read-only property, this one can be set, and each read creates the
		/// folder.
		/// </summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}
		public static void LoadLevel(string name) { Host.LoadScene(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.LoadSceneAsync(name); }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Host.Asset(path); }
		public static T Load<T>(string path) where T : Object { return Host.Asset(path) as T; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Host.Log("Warning: " + message); }
		public static void LogError(object message) { Host.Log("Error: " + message); }
	}
}
