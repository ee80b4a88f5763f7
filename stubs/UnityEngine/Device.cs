// Stand-in for Unity's device values (Screen, SystemInfo: set by the example or a test, defaults again at Host.Reset) and PlayerPrefs.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width, height;
		static Screen() { Host.Resetting += Init; Init(); }
		static void Init() { width = 1280; height = 720; }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize, graphicsMemorySize;
		public static bool supportsShadows;
		static SystemInfo() { Host.Resetting += Init; Init(); }
		static void Init() { systemMemorySize = 2048; graphicsMemorySize = 512; supportsShadows = true; }
	}

	// Unity's own preferences: a file under Application.persistentDataPath, written on each set, read again after Host.Reset.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints;
		static string path;
		static PlayerPrefs() { Host.Resetting += () => ints = null; }

		static Dictionary<string, int> Data {
			get {
				string p = Path.Combine(Application.persistentDataPath, "UnityPlayerPrefs.json");
				if (ints == null || path != p) {
					path = p;
					ints = File.Exists(p) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(p)) : new Dictionary<string, int>();
				}
				return ints;
			}
		}

		public static void SetInt(string key, int value)
		{
			Data[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(ints));
		}

		public static int GetInt(string key, int defaultValue = 0) { int v; return Data.TryGetValue(key, out v) ? v : defaultValue; }
	}
}
