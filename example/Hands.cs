// The player's hands: one typed action a line, played on the device, then a frame or two for the game to react.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class Hands
	{
		const string Help = "actions: tap NAME | back | stick X Y | touch X Y [X2 Y2] | release | click X Y | closead | failad | wait SECONDS | show";

		public static string Do(string line)
		{
			// Splits on spaces and tabs with empty entries dropped, so "tap  Play" and "tap\tPlay"
			// both give two words; only the tap action goes back to the raw line for its name.
			string[] w = line.Trim().Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
			// A line of only whitespace gives zero words and so the help text; Program skips such
			// lines before calling.
			if (w.Length == 0) return Help;
			string said;
			switch (w[0]) {
			case "tap":
				if (w.Length < 2) return Help;
				// Drops the first three characters of the trimmed line, "tap", so a button name
				// with inner spaces stays whole instead of being cut at the first space.
				said = Tap(line.Trim().Substring(3).Trim());
				break;
			case "back":
				// Escape is set, one Host.Frame runs, then it is cleared, so the key is down only
				// across that frame.
				Host.SetKey(KeyCode.Escape, true);
				Host.Frame();
				Host.SetKey(KeyCode.Escape, false);
				said = "back";
				break;
			case "stick":
				if (w.Length < 3) return Help;
				Vector2 s = new Vector2(F(w[1]), F(w[2]));
				GameObject held = GameObject.FindWithTag("Joystick");
				// A Joystick-tagged object is preferred; otherwise any EasyMobileJoystick in the
				// scene is used.
				EasyMobileJoystick stick = held != null ? held.GetComponent<EasyMobileJoystick>() : Object.FindObjectOfType<EasyMobileJoystick>();
				if (stick != null) stick.position = s;
				// The axes are set whether or not a joystick was found, as the reply's note says.
				Host.SetAxis("Horizontal", s.x);
				Host.SetAxis("Vertical", s.y);
				said = "stick " + s.x + " " + s.y + (stick == null ? " (no joystick on screen; axes set)" : "");
				break;
			case "touch":
				if (w.Length < 3) return Help;
				// Five words or more give two touches; three or four give one, so a lone fourth
				// number is ignored.
				if (w.Length >= 5) Host.SetTouches(new Vector2(F(w[1]), F(w[2])), new Vector2(F(w[3]), F(w[4])));
				else Host.SetTouches(new Vector2(F(w[1]), F(w[2])));
				said = "touching";
				break;
			case "release":
				Host.SetTouches();
				said = "released";
				break;
			case "click":
				if (w.Length < 3) return Help;
				Vector2 p = new Vector2(F(w[1]), F(w[2]));
				Host.SetMouse(p, true);
				Host.Frame();
				Host.SetMouse(p, false);
				said = "clicked";
				break;
			case "closead":
				UnityAdsHelper.closeNext = true;
				return "the next ad will be closed before its end";
			case "failad":
				UnityAdsHelper.failNext = true;
				return "the next ad will fail: the service has none to show";
			case "wait":
				if (w.Length < 2) return Help;
				Host.Run(F(w[1]));
				return "waited " + w[1] + " s";
			case "show":
				return ScreenText.Show();
			default:
				return Help;
			}
			// Only actions that break out of the switch get these two frames; closead, failad,
			// wait, show and the help replies return before them.
			Host.Frame();
			Host.Frame();
			return said;
		}

		static float F(string s)
		{
			// Invariant culture reads "0.5" the same on every locale; a word that is not a number
			// throws FormatException, which Do does not catch.
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		// the newest visible button of that name (a clone's name may end in "(Clone)")
		static string Tap(string name)
		{
			Button found = null;
			bool locked = false;
			// FindObjectsOfType's order decides the winner: each later interactable match replaces
			// found.
			foreach (Button b in Object.FindObjectsOfType<Button>()) {
				if (!b.gameObject.activeInHierarchy || !b.enabled) continue;
				if (b.name != name && b.name != name + "(Clone)") continue;
				// locked only matters when no match is interactable, where it picks the second
				// message.
				if (b.interactable) found = b; else locked = true;
			}
			if (found == null) return locked ? "button " + name + " is not interactable" : "no button " + name + " on screen";
			try { found.onClick.Invoke(); }
			catch (System.Exception e) { Debug.LogError(e is System.Reflection.TargetInvocationException ? e.InnerException : e); }
			return "tapped " + name;
		}
	}
}
