// The town of Gameplay_Goat_Sim: ground, water, street props, traffic, train, vehicles, rides, pedestrians,
// and the places of the 18 career levels (spawn points and preview targets).
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using static Example.Build;
using static Example.PlayBuild;

namespace Example
{
	public static partial class GameplayScene
	{
		// level targets (row B at z -30, row C at z -60, the road at z -80, the track at z -110)
		static readonly Vector3 People = V(-60, 0, -30), Parked = V(-40, 0, -30), Fuel = V(-20, 0, -30), Jetpack = V(0, 0, -30),
			Rocket = V(20, 0, -30), Jacket = V(40, 0, -30), Tank = V(60, 0, -30), Jeep = V(-40, 0, -60), Tractor = V(-20, 0, -60),
			Catapult = V(0, 0, -60), Ferris = V(20, 0, -60), Trampoline = V(40, 0, -60), Building = V(60, 0, -52), Slide = V(-60, 0, -60),
			Traffic = V(-10, 0, -80), Train = V(-60, 0, -110);

		// what each career level (GameManager.setMissionType order) previews, and the goat starts 8 m short of it
		static readonly Vector3[] Targets = { People, Traffic, Jetpack, Fuel, Train, Rocket, Jeep, Catapult, Tractor, Jacket,
			People, Parked, Jetpack, Traffic, Rocket, Jeep, Tank, Jetpack };

		static void Spawn(int level, out Vector3 position, out float yaw)
		{
			Vector3 t = Targets[level];
			// on the road or the track, facing what comes along it
			if (t == Traffic) { position = V(50, 0, -80); yaw = 270; }
			else if (t == Train) { position = V(30, 0, -110); yaw = 270; }
			else { position = t + V(0, 0, -8); yaw = 0; }
		}

		// street props: name (read by the hit code), tag, size; kind 1 heavy body, 2 kinematic body, 3 ball, 4 painted
		struct Prop
		{
			public string name, tag;
			public Vector3 size;
			public int kind;
			public Prop(string n, string t, float x, float y, float z, int k = 0) { name = n; tag = t; size = V(x, y, z); kind = k; }
		}

		static readonly Prop[] Street = {
			new Prop("Fence", "Fence", 4, 1.2f, 0.2f), new Prop("Container", "Container", 2.5f, 2.5f, 6, 1),
			new Prop("StreetPole", "Pole", 0.3f, 5, 0.3f), new Prop("SignalPole", "Pole", 0.3f, 4, 0.3f),
			new Prop("BowlingPin", "BowlingPin", 0.4f, 1, 0.4f, 2), new Prop("TrafficCone", "VLC", 0.5f, 0.8f, 0.5f),
			new Prop("FireHydrant", "FireHydrant", 0.5f, 1, 0.5f), new Prop("Dumpster", "Dumpster", 2, 1.5f, 1.2f),
			new Prop("Bench", "Bench", 2, 0.8f, 0.6f), new Prop("Trashcan", "Trashcan", 0.6f, 1, 0.6f),
			new Prop("Ball", "Ball", 0.6f, 0.6f, 0.6f, 3), new Prop("BillBoard", "BrilaroBoard", 3, 4, 0.3f),
			new Prop("FootballGoal", "Goal", 4, 2.5f, 0.5f), new Prop("BasketballPole", "Goal", 0.4f, 3.5f, 0.4f),
			new Prop("RotaingJhoola", "Props", 3, 1.5f, 3), new Prop("HangingSwing", "Props", 2, 2.5f, 1),
			new Prop("Wooden_Fence", "Props", 4, 1, 0.2f)
		};
		static readonly Prop WaterTank = new Prop("WaterTank", "WaterTank", 3, 4, 3), FuelMachine = new Prop("FuelMachine", "Fuel_Machine", 1, 2, 1, 4);

		static GameObject MakeProp(Prop p)
		{
			GameObject go = Obj(p.name, null, p.tag);
			Box(go, p.size);
			if (p.kind == 1) Body(go, 20);
			if (p.kind == 2) Body(go, 1, true);
			if (p.kind == 3) { Body(go, 0.5f); go.AddComponent<Football>(); }
			if (p.kind == 4) Look<MeshRenderer>(go);
			return go;
		}

		// a parked car: its intact look on itself, the wreck on child 0
		static GameObject MakeParkedCar()
		{
			GameObject car = Obj("ParkedCar", null, "Car");
			Box(car, V(2, 1.5f, 4));
			Look<MeshRenderer>(car);
			Look<MeshRenderer>(Obj("Wreck", car)).enabled = false;
			Spin(car);
			return car;
		}

		// the spin of a launched wreck (off until the hit)
		static void Spin(GameObject go)
		{
			RotateObject r = go.AddComponent<RotateObject>();
			r.minRotation = V(-4, -4, -4);
			r.maxRotation = V(4, 4, 4);
			r.enabled = false;
		}

		static void BuildTown(GameObject goat)
		{
			GameObject ground = At("Ground", null, V(0, 0, -40), 0, "ground");
			Box(ground, V(200, 20, 160)).center = V(0, -10, 0);
			groundRenderer = Look<MeshRenderer>(ground, groundMaterial);
			// the surface is at 0; the goat swims on the bed 1.5 m below it (a low camera goes under water);
			// the box is centred on its object, as CarWaterGroundSwitch sinks that centre 0.6 m while a car is in water
			GameObject water = At("Water", null, V(0, -11.5f, 70), 0, "water");
			Box(water, V(200, 20, 60)).center = Vector3.zero;
			Look<MeshRenderer>(water);
			water.AddComponent<WaterSurfaceEffect>().waveSpeed = 0.1f;
			// a slipway north of the jeep: steps of 0.1 m down from the shore, so a car can drive out of the water
			for (int i = 1; i <= 15; i++) Box(At("Slipway" + i, null, V(-40, -20, 40), 0, "ground"), V(10, 20 - 0.1f * i, 0.8f * i)).center = V(0, 10 - 0.05f * i, 0.4f * i);
			GameObject probe = At("ReflectionProbe", null, V(0, -5, 0));
			probe.AddComponent<ReflectionProbe>();
			probe.AddComponent<RealtimeReflection>();

			// the street: one of each prop, 8 m apart, and a hurdle
			for (int i = 0; i < Street.Length; i++) MakeProp(Street[i]).transform.position = V(-64 + 8 * i, 0, -15);
			GameObject hurdle = At("Hurdle", null, V(72, 0, -15));
			Box(hurdle, V(2, 1, 0.3f));
			hurdle.AddComponent<HurdleEffectController>().Sparks = sparks;
			MakeProp(WaterTank).transform.position = Tank;
			MakeProp(FuelMachine).transform.position = Fuel;
			MakeParkedCar().transform.position = Parked;
			Pickup("JetpackBooster", Jetpack);
			Pickup("RocketBooster", Rocket);
			Pickup("SucideBooster", Jacket);

			// traffic on a loop road, the train on a loop track
			GameObject road = Path("RoadPath", V(-80, 0, -80), V(80, 0, -80), V(80, 0, -88), V(-80, 0, -88));
			TrafficCar("TrafficCar1", Traffic, 90, road, 1);
			TrafficCar("TrafficCar2", V(40, 0, -88), -90, road, 3);
			GameObject track = Path("TrainTrack", V(90, 0, -110), V(90, 0, -114), V(-90, 0, -114), V(-90, 0, -110));
			GameObject train = At("Train", null, Train, 90, "Train");
			Box(train, V(3, 3, 8));
			Body(train, 50);
			train.AddComponent<TrainController>().pathGroup = track.transform;
			train.AddComponent<ConstantForce>();
			Spin(train);

			Vehicle("Jeep", Jeep);
			Vehicle("Tractor", Tractor);
			BuildRides(goat);
			// pedestrians pace the pavements north and south of their place
			string[] walkers = { "MaleSimple", "FemaleSimple", "SaraSimple" };
			for (int i = 0; i < walkers.Length; i++) {
				Vector3 at = People + V(4 * i, 0, 0);
				Pedestrian(walkers[i], at, Path("HumanPath" + (i + 1), at + V(0, 0, -4), at + V(0, 0, 4)));
			}

			// the performance zone follows the goat: cars and people inside it run
			GameObject zone = At("PerformanceZone", null, goat.transform.position, 0, "PerformenceTrigger");
			Box(zone, V(160, 100, 160), true).center = Vector3.zero;
			FollowPosition follow = goat.AddComponent<FollowPosition>();
			follow.follow = true;
			follow.Target = zone.transform;
		}

		static void Pickup(string tag, Vector3 at)
		{
			Box(At(tag, null, at, 0, tag), V(1.5f, 1.5f, 1.5f), true);
		}

		static void TrafficCar(string name, Vector3 at, float yaw, GameObject road, int nextPoint)
		{
			GameObject car = At(name, null, at, yaw, "MovingCar");
			Box(car, V(2, 1.5f, 4));
			Body(car, 10);
			Look<MeshRenderer>(car);
			CarControllerCartoon drive = car.AddComponent<CarControllerCartoon>();
			drive.carPathParent = road.transform;
			drive.pathIndex = nextPoint;
			car.AddComponent<ConstantForce>();
			Spin(car);
			car.AddComponent<PerformanceCars>();
			At("Wheel", car, at + V(0, 0.4f, 1.4f), yaw).AddComponent<WheelRotate>();
		}

		// the jeep or tractor: drive zone (DriveTrigger), bumper (BehaveAsPlayer), car controls off until driven
		static void Vehicle(string name, Vector3 at)
		{
			GameObject v = At(name, null, at, 0, name);
			Box(v, V(2, 1.5f, 4));
			Body(v, 10);
			CarController car = v.AddComponent<CarController>();
			car.enabled = false;
			UserCarController user = v.AddComponent<UserCarController>();
			user.m_Car = car;
			user.joystick = joystick;
			user.enabled = false;
			v.AddComponent<CarAudioController>().enabled = false;
			CarWaterGroundSwitch splash = v.AddComponent<CarWaterGroundSwitch>();
			splash.p1 = Fx("SplashLeft", v);
			splash.p2 = Fx("SplashRight", v);
			splash.p1.playOnAwake = splash.p2.playOnAwake = false;
			splash.enabled = false;
			Box(At("DriveTrigger", v, at + V(0, 0, -1), 0, "DriveTrigger"), V(4, 2, 7), true);
			GameObject bumper = At("Bumper", v, at + V(0, 0.3f, 2.2f), 0, "BehaveAsPlayer");
			Box(bumper, V(2.2f, 0.8f, 0.5f));
			BehaveAsPlayer b = bumper.AddComponent<BehaveAsPlayer>();
			b.position = bumper.transform.localPosition;
			b.rotation = bumper.transform.localRotation;
		}

		// a walking pedestrian (HumanAI) and its ragdoll, swapped by HumanToggle
		static void Pedestrian(string name, Vector3 at, GameObject path)
		{
			GameObject root = At("Pedestrian_" + name, null, at);
			HumanToggle toggle = root.AddComponent<HumanToggle>();
			GameObject walker = At(name, root, at, 0, "HumanAI");
			Box(walker, V(0.6f, 1.8f, 0.6f));
			Body(walker, 60, true);
			walker.AddComponent<Animator>();
			walker.AddComponent<NavMeshAgent>();
			GameObject eye = At("Eye", walker, at);
			SphereCollider sight = Sphere(eye, 6);
			sight.center = V(0, 1, 0);
			eye.AddComponent<HumanEye>();
			HumanAI ai = walker.AddComponent<HumanAI>();
			ai.currentAnimation = HumanAI.HumanAIAnimationType.Walk;
			ai.pathParent = path.transform;
			ai.humanEye = sight;
			ai.humanEyeSize = 6;
			GameObject look = Obj("Body", walker);
			Look<SkinnedMeshRenderer>(look);
			look.AddComponent<RendrerPerformanceOptimization>();
			walker.AddComponent<PerformanceHuman>();
			GameObject ragdoll = At(name.Replace("Simple", "Ragdoll"), root, at, 0, "RagdollHuman", false);
			GameObject hips = At("Hips", ragdoll, at, 0, "Ragdoll");
			Box(hips, V(0.6f, 1.8f, 0.6f));
			Rigidbody bones = Body(hips, 3, true);
			bones.drag = 3;
			ragdoll.AddComponent<HumanRagdoll>().root = bones;
			toggle.prefabSimple = walker;
			toggle.prefabRagdoll = ragdoll;
		}

		// catapult, ferris wheel, trampoline, building with ladder and roof, slide
		static void BuildRides(GameObject goat)
		{
			GameObject catapult = At("Catapult", null, Catapult, 0, "Catapult");
			Box(catapult, V(2, 1, 3));
			catapult.AddComponent<CatapultCollision>();
			GameObject arm = At("CatapultArm", catapult, Catapult + V(0, 1, 0));
			Box(arm, V(4, 3, 6), true).center = V(0, 0.5f, 0);
			catapultThrower = arm.AddComponent<CatapultThrower>();
			catapultThrower.playerPosition = Catapult + V(0, 2, 1);
			GameObject force = At("ForcePoint", catapult, Catapult + V(0, 2, 0));
			force.transform.rotation = Quaternion.Euler(-40, 0, 0);
			catapultThrower.forceTransform = force.transform;

			GameObject wheel = At("FerrisWheel", null, Ferris);
			GameObject spinner = At("Spinner", wheel, Ferris + V(0, 10, 2));
			Box(spinner, V(1, 1, 1));
			FerrisRotator rotator = spinner.AddComponent<FerrisRotator>();
			rotator.minRotation = V(0, 0, 0.2f);
			rotator.maxRotation = V(0, 0, 0.6f);
			GameObject seat = At("Seat", wheel, Ferris + V(0, 2, 2), 0, "Seat");
			Box(seat, V(1.5f, 0.3f, 1.5f));
			Body(seat, 5, false, false);
			GameObject entry = At("FerrisEntry", wheel, Ferris + V(0, 0, -2));
			Box(entry, V(4, 2, 2), true);
			ferrisTrigger = entry.AddComponent<FerrisTrigger>();
			ferrisTrigger.ferrisSpinner = spinner.transform;
			ferrisTrigger.seat = seat.transform;
			ferrisTrigger.playerPosition = seat.transform.position;

			GameObject trampoline = At("Trampoline", null, Trampoline, 0, "Trampoline");
			Box(trampoline, V(4, 0.4f, 4));
			trampoline.AddComponent<Trampoline>();

			GameObject building = At("Building", null, Building, 0, "Building");
			Box(building, V(10, 8, 10));
			buildingRenderer = Look<MeshRenderer>(building);
			Box(At("Ladder", null, Building + V(0, 0, -5.3f), 0, "Ladder"), V(2, 8, 0.4f));
			Box(At("Roof", null, Building + V(0, 8, 0), 0, "BuildingExitTrigger"), V(10, 1, 10), true);

			Box(At("SlideTrigger", null, Slide, 0, "TriggerToSlide"), V(2, 2, 2), true);
			Path(SlidePath, Slide + V(0, 0, 6), Slide + V(-4, 0, 12), Slide + V(-10, 0, 16), Slide + V(-16, 0, 18));
		}

		// respawned props by Refrences field, made once as prefabs
		static Dictionary<string, GameObject> propPrefabs;

		static void RegisterProps()
		{
			propPrefabs = new Dictionary<string, GameObject>();
			foreach (Prop p in Street) propPrefabs[p.name] = Host.Prefab(null, () => MakeProp(p));
			propPrefabs[WaterTank.name] = Host.Prefab(null, () => MakeProp(WaterTank));
			propPrefabs[FuelMachine.name] = Host.Prefab(null, () => MakeProp(FuelMachine));
			propPrefabs["ParkedCar"] = Host.Prefab(null, MakeParkedCar);
		}

		static void WireRespawns(Refrences r)
		{
			r.Dumpster = propPrefabs["Dumpster"];
			r.SimplePole = propPrefabs["StreetPole"];
			r.TrafficPole = propPrefabs["SignalPole"];
			r.Bench = propPrefabs["Bench"];
			r.Cars = new[] { propPrefabs["ParkedCar"] };
			r.WaterTanker = propPrefabs["WaterTank"];
			r.VLC = propPrefabs["TrafficCone"];
			r.FireHydrant = propPrefabs["FireHydrant"];
			r.Trashcan = propPrefabs["Trashcan"];
			r.BrilaroBoard = propPrefabs["BillBoard"];
			r.FuelMachines = propPrefabs["FuelMachine"];
			r.Fence = propPrefabs["Fence"];
			r.FootballPole = propPrefabs["FootballGoal"];
			r.BasketballPole = propPrefabs["BasketballPole"];
			r.RotatingSwing = propPrefabs["RotaingJhoola"];
			r.KidsSwing = propPrefabs["HangingSwing"];
			r.sparksEffect = sparks;
			r.simple_Explosion = explosion;
		}
	}
}
