// Test helpers: a new launch in a fresh world (or on a kept data folder), then typed actions as the example takes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Example;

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

	public static string Do(params string[] lines)
	{
		string said = null;
		foreach (string line in lines) said = Hands.Do(line);
		return said;
	}
}
