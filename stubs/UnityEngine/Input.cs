// Stand-in for Unity's Input, KeyCode, Touch and TouchPhase (UnityEngine): per-frame key, mouse and touch state fed by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Unity's names and values.
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Plus = 43,
		Minus = 45,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		KeypadMinus = 269,
		KeypadPlus = 270,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		private enum Act { Press, Hold, Release }

		// What the host queued for the next frame.
		private static readonly List<(KeyCode key, Act act)> queued = new List<(KeyCode, Act)>();
		private static Touch[] queuedTouches;

		// The state the current frame's scripts read.
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		// Pressed by HostKey this frame: released at the next frame.
		private static readonly HashSet<KeyCode> releaseNext = new HashSet<KeyCode>();
		private static Touch[] current = new Touch[0];

		public static Vector3 mousePosition { get; private set; }

		// ---- host hooks ----

		// Down (and held) during the next frame, up during the one after.
		public static void HostKey(KeyCode k) { queued.Add((k, Act.Press)); }

		// Down during the next frame, held until HostRelease.
		public static void HostHold(KeyCode k) { queued.Add((k, Act.Hold)); }

		// Up during the next frame, no longer held.
		public static void HostRelease(KeyCode k) { queued.Add((k, Act.Release)); }

		public static void HostMouse(float x, float y) { mousePosition = new Vector3(x, y, 0f); }

		// action: "down", "up" or "click".
		public static void HostMouseButton(int button, string action)
		{
			KeyCode k = KeyCode.Mouse0 + button;
			switch (action)
			{
				case "down": HostHold(k); break;
				case "up": HostRelease(k); break;
				case "click": HostKey(k); break;
				default: throw new ArgumentException("mouse action must be down, up or click: " + action);
			}
		}

		// Visible during the next frame only.
		public static void HostTouches(Touch[] touches) { queuedTouches = touches; }

		// Called by the engine at the start of every frame.
		public static void BeginFrame()
		{
			down.Clear();
			up.Clear();
			foreach (KeyCode k in releaseNext)
			{
				held.Remove(k);
				up.Add(k);
			}
			releaseNext.Clear();
			foreach (var (k, act) in queued)
			{
				switch (act)
				{
					case Act.Press:
						down.Add(k);
						held.Add(k);
						releaseNext.Add(k);
						break;
					case Act.Hold:
						down.Add(k);
						held.Add(k);
						releaseNext.Remove(k);
						break;
					case Act.Release:
						up.Add(k);
						held.Remove(k);
						releaseNext.Remove(k);
						break;
				}
			}
			queued.Clear();
			current = queuedTouches ?? new Touch[0];
			queuedTouches = null;
		}

		public static void Reset()
		{
			queued.Clear();
			queuedTouches = null;
			held.Clear();
			down.Clear();
			up.Clear();
			releaseNext.Clear();
			current = new Touch[0];
			mousePosition = Vector3.zero;
		}

		// ---- what scripts read ----

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);

		// Keys and mouse buttons, as Unity.
		public static bool anyKeyDown => down.Count > 0;
		public static bool anyKey => held.Count > 0;

		public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);

		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();

		public static Touch GetTouch(int index) => current[index];

		// Keyboard axes without smoothing: -1, 0 or 1.
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal":
					return Axis(KeyCode.LeftArrow, KeyCode.A, KeyCode.RightArrow, KeyCode.D);
				case "Vertical":
					return Axis(KeyCode.DownArrow, KeyCode.S, KeyCode.UpArrow, KeyCode.W);
				default:
					throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			}
		}

		private static float Axis(KeyCode neg1, KeyCode neg2, KeyCode pos1, KeyCode pos2)
		{
			float v = 0f;
			if (held.Contains(pos1) || held.Contains(pos2)) v += 1f;
			if (held.Contains(neg1) || held.Contains(neg2)) v -= 1f;
			return v;
		}
	}
}
