// Test helpers: a new launch in a fresh world (or on a kept data folder), then typed actions as the example takes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using Example;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static Dictionary<FieldInfo, object> launchStatics;

	// A new process would start the game's static state afresh; tests share one process, so it is put back as first seen.
	static void ResetStatics()
	{
		if (launchStatics == null) {
			launchStatics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(GameManager).Assembly.GetTypes())
				if (!t.ContainsGenericParameters)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly) launchStatics[f] = Copy(f.GetValue(null));
		}
		foreach (var kv in launchStatics) kv.Key.SetValue(null, Copy(kv.Value));
	}

	static object Copy(object v)
	{
		return v is Array a ? a.Clone() : v;
	}

	public static string Launch(string folder = null)
	{
		folder = folder ?? Directory.CreateTempSubdirectory("goat").FullName;
		ResetStatics();
		Boot.Start(folder);
		return folder;
	}

	public static GameObject Goat { get { return GameObject.FindWithTag("Player"); } }

	// from the main menu through a career level's briefing and player selection to its preview
	public static void ToLevel(int level)
	{
		Do("tap btn_Career", "wait 1", "tap btn_Level" + level, "tap btn_Begin", "tap btn_Play", "wait 3");
	}

	// the goat put at a place and facing, then walked forward with the stick for the given time
	public static void Walk(float x, float z, float yaw, float seconds)
	{
		Goat.transform.position = new Vector3(x, 0, z);
		Goat.transform.rotation = Quaternion.Euler(0, yaw, 0);
		Do("stick 0 1", "wait " + seconds.ToString(CultureInfo.InvariantCulture), "stick 0 0");
	}

	public static string Do(params string[] lines)
	{
		string said = null;
		foreach (string line in lines) said = Hands.Do(line);
		return said;
	}
}
