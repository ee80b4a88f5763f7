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
		goat.transform.position = new Vector3(-40, 0, -70);
		goat.transform.rotation = Quaternion.Euler(0, 0, 0);
		Play.Do("stick 0 1", "wait 0.5", "stick 0 0");
		EventHandler e = EventHandler.Instance;
		GameObject jeep = GameObject.Find("Jeep");
		Camera cam = Camera.main;
		P("drive btn " + e.carDriveButton.activeSelf + " carToDrive " + e.carToDrive + " goat " + goat.transform.position);
		P(Play.Do("tap btn_Drive"));
		for (int i = 0; i < 6; i++) {
			P(i + " goat " + goat.transform.position + " parent " + goat.transform.parent + " jeep " + jeep.transform.position + " cam " + cam.transform.position + " vcc " + cam.GetComponent<VehicleCameraController>().enabled + " fade " + e.FadingImage.activeSelf + " ucc " + jeep.GetComponent<UserCarController>().enabled + " popup " + e.carPopup.activeSelf);
			Play.Do("wait 0.5");
		}
		P(Play.Do("show"));
		Play.Do("stick 0 1");
		for (int i = 0; i < 6; i++) {
			P(i + " goat " + goat.transform.position + " jeep " + jeep.transform.position + " speed " + jeep.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().CurrentSpeed + " cam " + cam.transform.position + " popup " + e.carPopup.activeSelf);
			Play.Do("wait 0.5");
		}
		Play.Do("stick 0 0");
		for (int i = 0; i < 8; i++) {
			P(i + " goat " + goat.transform.position + " jeep " + jeep.transform.position + " speed " + jeep.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().CurrentSpeed + " popup " + e.carPopup.activeSelf);
			Play.Do("wait 1");
		}
		P(Play.Do("show"));
		P(Play.Do("tap btn_ExitCar"));
		for (int i = 0; i < 6; i++) {
			P(i + " goat " + goat.transform.position + " parent " + goat.transform.parent + " jeep " + jeep.transform.position + " vcc " + cam.GetComponent<VehicleCameraController>().enabled + " ucc " + jeep.GetComponent<UserCarController>().enabled + " carToDrive " + e.carToDrive+ " kin " + goat.GetComponent<Rigidbody>().isKinematic);
			Play.Do("wait 0.5");
		}
		P(Play.Do("show"));
		Host.Log = Console.WriteLine;
		File.WriteAllLines("/tmp/art-jtown/out.txt", outp);
	}
}
