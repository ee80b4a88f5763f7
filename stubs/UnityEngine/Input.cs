// Stand-in for Unity's Input: keys, axes, touches and mouse set by the host (Host.SetKey/SetAxis/SetTouches/SetMouse), applied at each frame's start.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27, Space = 32, RightShift = 303 }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		// Touch and mouse states are queued, one applied per frame, so a tap set and lifted before a frame is still seen.
		static readonly Queue<Vector2[]> touchQueue = new Queue<Vector2[]>();
		static readonly Queue<(Vector2, bool)> mouseQueue = new Queue<(Vector2, bool)>();
		static Touch[] touches = new Touch[0];
		static Vector2[] fingers = new Vector2[0];
		static Vector2 mouse;
		static bool mouseHeld, mouseWas;

		internal static void HostSetKey(KeyCode key, bool isHeld)
		{
			if (isHeld && held.Add(key)) {
				pressed.Add(key);
			} else if (!isHeld) {
				held.Remove(key);
			}
		}

		internal static void HostSetAxis(string name, float value) { axes[name] = value; }
		internal static void HostSetTouches(Vector2[] positions) { touchQueue.Enqueue((Vector2[])positions.Clone()); }
		internal static void HostSetMouse(Vector2 position, bool isHeld) { mouseQueue.Enqueue((position, isHeld)); }

		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();

			Vector2[] next = touchQueue.Count > 0 ? touchQueue.Dequeue() : fingers;
			List<Touch> list = new List<Touch>();
			for (int i = 0; i < next.Length; i++) {
				bool had = i < fingers.Length;
				Vector2 delta = had ? next[i] - fingers[i] : Vector2.zero;
				TouchPhase phase = !had ? TouchPhase.Began : delta.sqrMagnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
				list.Add(new Touch { position = next[i], phase = phase });
			}
			for (int i = next.Length; i < touches.Length; i++) {
				if (touches[i].phase != TouchPhase.Ended) {
					list.Add(new Touch { position = touches[i].position, phase = TouchPhase.Ended });
				}
			}
			touches = list.ToArray();
			fingers = next;

			mouseWas = mouseHeld;
			if (mouseQueue.Count > 0) {
				(mouse, mouseHeld) = mouseQueue.Dequeue();
			}
		}

		internal static void Reset()
		{
			held.Clear(); pressed.Clear(); down.Clear();
			axes.Clear();
			touchQueue.Clear();
			mouseQueue.Clear();
			touches = new Touch[0];
			fingers = new Vector2[0];
			mouse = Vector2.zero;
			mouseHeld = mouseWas = false;
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// An axis that was never set reads as 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { float v; axes.TryGetValue(axisName, out v); return v; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is tracked here, so any other button always gives false; Unity also
		/// reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseWas; }
	}
}
