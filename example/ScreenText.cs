// The screen as text: scene, game state, open panels with their visible texts and buttons, coins, score, goat, GUI drawings.
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class ScreenText
	{
		/// <summary>
		/// Builds a multi-line report: a scene and state header, one section for each canvas
		/// hierarchy, coins and score, then either the goat or the clickable characters, then
		/// sound, look and GUI drawings.
		/// </summary>
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			GameManager gm = Object.FindObjectOfType<GameManager>();
			sb.Append("scene: " + Application.loadedLevelName + " (" + Application.loadedLevel + ")");
			// Time scale is printed only when it differs from 1, e.g. "time x0" while the game is
			// paused at zero.
			sb.AppendLine("  state: " + (gm != null ? gm.GetCurrentGameState().ToString() : "-") + (Time.timeScale != 1f ? "  time x" + Time.timeScale : ""));
			List<Transform> roots = new List<Transform>();
			// Nested canvases collapse to their topmost canvas and duplicates are skipped, so each
			// hierarchy is reported once; canvases in inactive objects are left out.
			foreach (Canvas c in Object.FindObjectsOfType<Canvas>()) {
				if (!c.gameObject.activeInHierarchy) continue;
				Transform top = CanvasRoot(c.transform);
				if (!roots.Contains(top)) roots.Add(top);
			}
			foreach (Transform r in roots) {
				List<string> tags = new List<string>();
				Tagged(r, tags);
				List<string> texts = new List<string>(), buttons = new List<string>(), pictures = new List<string>();
				foreach (Text t in r.GetComponentsInChildren<Text>())
					if (t.enabled && t.gameObject.activeInHierarchy && Seen(t) && !string.IsNullOrEmpty(t.text)) texts.Add("\"" + t.text.Replace("\n", " ") + "\"");
				foreach (Button b in r.GetComponentsInChildren<Button>())
					if (b.enabled && b.gameObject.activeInHierarchy && (b.GetComponent<Image>() == null || Seen(b.GetComponent<Image>()))) buttons.Add(b.name + (b.interactable ? "" : "(off)") + Marks(b.transform));
				// pictures the game set (a sprite not named as its image), outside buttons
				foreach (Image i in r.GetComponentsInChildren<Image>())
					if (i.enabled && i.gameObject.activeInHierarchy && i.sprite != null && i.sprite.name != i.name && i.GetComponent<Button>() == null && (i.transform.parent == null || i.transform.parent.GetComponent<Button>() == null))
						pictures.Add((i.transform.parent != null ? i.transform.parent.name + "/" : "") + i.name + "=" + i.sprite.name);
				// Pictures alone do not print a section: it needs a tag, a text or a button.
				if (tags.Count + texts.Count + buttons.Count == 0) continue;
				sb.AppendLine((tags.Count > 0 ? "[" + string.Join(" ", tags) + "] " : "") + r.name + ":");
				if (texts.Count > 0) sb.AppendLine("  texts: " + string.Join(" ", texts));
				if (buttons.Count > 0) sb.AppendLine("  buttons: " + string.Join(" ", buttons));
				if (pictures.Count > 0) sb.AppendLine("  pictures: " + string.Join(" ", pictures));
			}
			sb.AppendLine("coins: " + UserPrefs.totalCoins + "  score: " + UserPrefs.totalScore);
			PlayerController goat = Object.FindObjectOfType<PlayerController>();
			// With a PlayerController present the goat is described; otherwise, in player
			// selection, the characters to pick are listed instead.
			if (goat != null) Goat(sb, goat);
			else if (Camera.main != null && GameObject.FindWithTag("PlayerSelectionMenu") != null) {
				// characters to click (the player selection's picker)
				List<string> at = new List<string>();
				// Only Player-tagged objects with a collider whose position lies inside the
				// camera's pixel rectangle are listed, with coordinates cut to whole pixels, the
				// form Hands' click X Y parses.
				foreach (GameObject p in GameObject.FindGameObjectsWithTag("Player")) {
					Vector2 q;
					if (p.GetComponent<Collider>() != null && OnScreen(Camera.main, p.transform.position, out q)) at.Add(p.name + " (" + (int)q.x + " " + (int)q.y + ")");
				}
				if (at.Count > 0) sb.AppendLine("click to pick: " + string.Join(" ", at));
			}
			Sound(sb);
			Look(sb);
			if (Host.Drawn.Count > 0) {
				List<string> drawn = new List<string>();
				// Host.Drawn and Host.DrawnAt are read as parallel lists by index; a null drawing
				// prints as "null".
				for (int i = 0; i < Host.Drawn.Count; i++) drawn.Add((Host.Drawn[i] != null ? Host.Drawn[i].name : "null") + "@" + (int)Host.DrawnAt[i].x + "," + (int)Host.DrawnAt[i].y);
				sb.AppendLine("drawn: " + string.Join(" ", drawn));
			}
			// TrimEnd removes the newline left by the last AppendLine.
			return sb.ToString().TrimEnd();
		}

		// faded out: its own fade or its canvas group's alpha at zero
		static bool Seen(Graphic g)
		{
			// GetComponentInParent finds the nearest CanvasGroup, starting on the graphic's own
			// object.
			CanvasGroup group = g.GetComponentInParent<CanvasGroup>();
			// True only when both the graphic's own alpha and that group's alpha exceed 0.01; e.g.
			// LockedLevelSkip's root group, created at alpha 0, hides every text and image under
			// it.
			return g.canvasRenderer.GetAlpha() > 0.01f && (group == null || group.alpha > 0.01f);
		}

		// the goat: place, skin, what carries it, the camera's target; the car driven; the town's people, traffic, train and hidden objects
		static void Goat(StringBuilder sb, PlayerController goat)
		{
			Transform g = goat.transform, cam = Camera.main != null ? Camera.main.transform : null;
			VehicleCameraController car = cam != null ? cam.GetComponent<VehicleCameraController>() : null;
			UnityStandardAssets.Utility.SmoothFollow follow = cam != null ? cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow>() : null;
			// An enabled VehicleCameraController's target takes precedence over an enabled
			// SmoothFollow's; with neither enabled no camera target is printed.
			Transform target = car != null && car.enabled ? car.target : follow != null && follow.enabled ? follow.target : null;
			sb.AppendLine("goat: " + g.position + " skin " + Name(goat.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial) + (g.parent != null ? " on " + g.parent.name : "")
				+ (target != null ? "; camera follows " + target.name : ""));
			foreach (UserCarController u in Object.FindObjectsOfType<UserCarController>())
				if (u.enabled) sb.AppendLine("car: " + u.name + " " + u.transform.position + " speed " + u.m_Car.CurrentSpeed.ToString("0.#") + (u.GetComponent<CarWaterGroundSwitch>().p1.isPlaying ? " splashing" : ""));
			List<string> people = new List<string>(), cars = new List<string>(), hidden = new List<string>();
			foreach (HumanAI h in Object.FindObjectsOfType<HumanAI>())
				people.Add(h.name + " " + h.currentAnimation.ToString().ToLower() + (h.enabled ? "" : " asleep") + (h.GetComponentInChildren<Renderer>().enabled ? "" : " unseen") + At(h.transform));
			foreach (HumanRagdoll h in Object.FindObjectsOfType<HumanRagdoll>()) people.Add(h.name + " fallen" + At(h.root.transform));
			foreach (CarControllerCartoon c in Object.FindObjectsOfType<CarControllerCartoon>()) cars.Add(c.name + (c.isDead ? " wrecked" : c.enabled ? "" : " asleep") + At(c.transform));
			TrainController train = Object.FindObjectOfType<TrainController>();
			PerformanceOptimization far = Object.FindObjectOfType<PerformanceOptimization>();
			// Hidden lists PerformanceOptimization's static objects that are deactivated, skipping
			// destroyed or null entries.
			if (far != null) foreach (GameObject o in far.allStaticObjects) if (o != null && !o.activeSelf) hidden.Add(o.name);
			// The town line needs people, cars or a train; hidden objects alone do not print it.
			if (people.Count + cars.Count > 0 || train != null)
				sb.AppendLine("town: people " + string.Join(", ", people) + "; cars " + string.Join(", ", cars) + (train != null ? "; train" + (train.enabled ? "" : " wrecked") + At(train.transform) : "")
					+ (hidden.Count > 0 ? "; hidden " + string.Join(" ", hidden) : ""));
		}

		static string At(Transform t)
		{
			// Gives the ground-plane x and z, dropping height, each cut toward zero, e.g. (-3.7,
			// 1, 8.2) becomes " (-3 8)".
			return " (" + (int)t.position.x + " " + (int)t.position.z + ")";
		}

		// what is heard: the sources' clips, play and mute states, the last one-shot
		static void Sound(StringBuilder sb)
		{
			SoundManager s = Object.FindObjectOfType<SoundManager>();
			if (s == null) return;
			// Effects name the last one-shot clip, run and vehicle name their clip, music only its
			// play and mute state.
			sb.AppendLine("sound: effects" + Src(s.effectSource) + " last " + Name(s.effectSource.lastPlayed) + ", music" + Src(s.musicSource)
				+ ", run " + Name(s.runSource.clip) + Src(s.runSource) + ", vehicle " + Name(s.vehicleSource.clip) + Src(s.vehicleSource));
		}

		static string Src(AudioSource a)
		{
			// Empty for a silent unmuted source; both flags can appear together.
			return (a.isPlaying ? " playing" : "") + (a.mute ? " (muted)" : "");
		}

		static string Name(Object o)
		{
			// UnityEngine.Object's overloaded comparison makes destroyed objects print "-" too.
			return o != null ? o.name : "-";
		}

		// the look of the device and the level: quality, ground texture, sun shadows, snow, bubbles
		static void Look(StringBuilder sb)
		{
			SceneMaterialChanger look = Object.FindObjectOfType<SceneMaterialChanger>();
			UnderWater under = Object.FindObjectOfType<UnderWater>();
			// Without a SceneMaterialChanger the look line is left out even if UnderWater is
			// present.
			if (look == null) return;
			sb.AppendLine("look: quality " + QualitySettings.GetQualityLevel() + ", ground " + Name(look.ground_material.mainTexture) + ", sun shadows "
				+ look.DirectionLight.shadows + (look.snowEffect.enabled ? ", snowing" : "") + (under != null && under.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying ? ", bubbles" : ""));
		}

		// a button's visible child images, e.g. {Lock,Stars:0.33}
		static string Marks(Transform t)
		{
			List<string> marks = new List<string>();
			for (int i = 0; i < t.childCount; i++) {
				Image img = t.GetChild(i).GetComponent<Image>();
				// Only direct children are read, and child images that are buttons themselves are
				// skipped.
				if (img == null || !img.enabled || !img.gameObject.activeInHierarchy || img.GetComponent<Button>() != null) continue;
				// A fill below 1 is shown with up to two decimals, e.g. 0.333 as "Stars:0.33";
				// full fills show the name alone.
				marks.Add(img.name + (img.fillAmount < 1f ? ":" + img.fillAmount.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) : ""));
			}
			return marks.Count > 0 ? "{" + string.Join(",", marks) + "}" : "";
		}

		// the screen point of a world point, as Camera.ScreenPointToRay maps them
		static bool OnScreen(Camera cam, Vector3 world, out Vector2 screen)
		{
			// Moves the point into the camera's local frame, where z is depth in front of it.
			Vector3 v = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
			screen = Vector2.zero;
			// Points behind the camera or within 0.01 of its plane are not on screen.
			if (v.z <= 0.01f) return false;
			// t is the tangent of half the vertical field of view.
			float t = Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad), w = cam.pixelWidth, h = cam.pixelHeight;
			// Divides by depth and by t (times the aspect w/h for x), then maps -1..1 to 0..w and
			// 0..h; e.g. at 800x600 with 60 degrees, a point straight ahead lands at (400, 300)
			// and one at v=(0, 0.577, 1) at y 600, the top edge.
			screen = new Vector2((v.x / v.z / (t * w / h) + 1f) * 0.5f * w, (v.y / v.z / t + 1f) * 0.5f * h);
			// Edges count as on screen.
			return screen.x >= 0 && screen.x <= w && screen.y >= 0 && screen.y <= h;
		}

		// the outermost transform of a canvas hierarchy
		static Transform CanvasRoot(Transform t)
		{
			Transform top = t;
			// Walks every ancestor rather than stopping at the first canvas, so the topmost canvas
			// wins; ancestors without a Canvas never become the root.
			for (Transform p = t.parent; p != null; p = p.parent)
				if (p.GetComponent<Canvas>() != null) top = p;
			return top;
		}

		// active tagged objects under a canvas root (the panels on screen)
		static void Tagged(Transform t, List<string> tags)
		{
			// An inactive object prunes its whole subtree, tagged children included.
			if (!t.gameObject.activeInHierarchy) return;
			// Tags are gathered depth first and repeats are kept, so two panels with the same tag
			// show it twice.
			if (t.tag != "Untagged") tags.Add(t.tag);
			for (int i = 0; i < t.childCount; i++) Tagged(t.GetChild(i), tags);
		}
	}
}
