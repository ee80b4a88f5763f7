// Stands in for the PreviewLabs.PlayerPrefs plug-in: a key-value file under Application.persistentDataPath, written on Flush.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.json";
		static Dictionary<string, int> cache;
		static string cachePath;

		static PlayerPrefs()
		{
			Host.Resetting += () => cache = null;
		}

		// Loaded when first used, and again when the data folder changes or the host resets.
		static Dictionary<string, int> Data {
			get {
				string path = Path.Combine(Application.persistentDataPath, FileName);
				if (cache == null || cachePath != path) {
					cachePath = path;
					cache = File.Exists(path)
						? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(path))
						: new Dictionary<string, int>();
				}
				return cache;
			}
		}

		public static void Flush()
		{
			Dictionary<string, int> data = Data;
			Directory.CreateDirectory(Path.GetDirectoryName(cachePath));
			File.WriteAllText(cachePath, JsonSerializer.Serialize(data));
		}

		public static bool HasKey(string key)
		{
			return Data.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			Data[key] = value;
		}

		public static int GetInt(string key)
		{
			int value;
			return Data.TryGetValue(key, out value) ? value : 0;
		}
	}
}
