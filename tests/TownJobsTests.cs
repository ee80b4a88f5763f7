using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TownJobsTests
{
	static List<string> outp = new List<string>();
	static void P(string s) { outp.Add(s); }

	[Fact]
	public void Scratch()
	{
		Host.Log = P;
		Play.Launch();
		Play.Do("tap btn_FreeMode", "wait 3");
		GameObject goat = GameObject.FindWithTag("Player");
		Action dump = () => {
			string t = "goat " + goat.transform.position + " |";
			foreach (HumanAI h in GameObject.FindObjectsOfType<HumanAI>()) t += " " + h.name + " " + h.transform.position + " " + h.currentAnimation + (h.enabled ? "" : "(asleep)") + (h.GetComponentInChildren<SkinnedMeshRenderer>().enabled ? "" : "(unseen)");
			foreach (HumanRagdoll h in GameObject.FindObjectsOfType<HumanRagdoll>()) t += " " + h.name + " " + h.transform.GetChild(0).position;
			t += " |";
			foreach (CarControllerCartoon c in GameObject.FindObjectsOfType<CarControllerCartoon>()) t += " " + c.name + " " + c.transform.position + (c.enabled ? "" : "(asleep)");
			t += " | train " + GameObject.Find("Train").transform.position + " | trees " + (GameObject.Find("Tree1") != null) + (GameObject.Find("Tree2") != null);
			P(t);
		};
		for (int i = 0; i < 4; i++) { dump(); Play.Do("wait 1"); }
		goat.transform.position = new Vector3(-56, 0, -45);
		goat.transform.rotation = Quaternion.Euler(0, 0, 0);
		for (int i = 0; i < 6; i++) { dump(); Play.Do("wait 0.5"); }
		Play.Do("stick 0 1");
		for (int i = 0; i < 6; i++) { dump(); Play.Do("wait 0.25"); }
		Play.Do("stick 1 0");
		for (int i = 0; i < 6; i++) { dump(); Play.Do("wait 1"); }
		Host.Log = Console.WriteLine;
		File.WriteAllLines("/tmp/art-jtown/out.txt", outp);
	}
}
