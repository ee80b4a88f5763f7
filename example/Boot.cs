// Starts a fresh world: the saved data folder, the scenes and views, then the menu scene.
using System.IO;
using UnityEngine;

namespace Example
{
	public static class Boot
	{
		public static void Start(string dataFolder)
		{
			Host.Reset();
			Directory.CreateDirectory(dataFolder);
			Application.persistentDataPath = dataFolder;
			Views.Register();
			GameplayScene.RegisterPrefabs();
			Host.AddScene("MenuScene", 0, MenuScene.Build);
			Host.AddScene("Gameplay_Goat_Sim", 1, GameplayScene.Build);
			Application.LoadLevel("MenuScene");
			for (int i = 0; i < 3; i++) Host.Frame();
		}
	}
}
