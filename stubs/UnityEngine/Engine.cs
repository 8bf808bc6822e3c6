// Stands in for the Unity engine: input axes, level loading and quitting, and the host's side that
// starts and updates the behaviours each frame and resumes their coroutines on a game clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Input {
		// The values that the host sets for this frame's axes; an axis not held reads 0.
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		// The axes that the frame before held, kept by the engine at the end of each frame.
		internal static Dictionary<string, float> held = new Dictionary<string, float> ();

		public static float GetAxis (string axisName) { return axes.GetValueOrDefault (axisName); }

		// True only in the frame that the button goes down, so a key held through a level load is not pressed again.
		public static bool GetButtonDown (string buttonName) { return GetAxis (buttonName) != 0 && held.GetValueOrDefault (buttonName) == 0; }
	}

	public static class Application {
		public static int loadedLevel;
		public static bool quit;
		internal static int? levelToLoad;

		// The level loads at the end of the frame, so loadedLevel holds until then.
		public static void LoadLevel (int index) { levelToLoad = index; }

		public static void Quit () { quit = true; }
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// The host's side, which the engine keeps from scripts.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		public static float time;
		// Builds the level, in place of the scene that Application.loadedLevel names.
		public static Action scene;
		static List<(IEnumerator routine, float wake)> routines = new List<(IEnumerator, float)> ();

		// The old level's objects and coroutines go, and the scene is built afresh.
		public static void LoadLevel () {
			objects.Clear ();
			routines.Clear ();
			scene ();
			Started ();
		}

		// The behaviours of the active objects, each after its Start has run once.
		static List<MonoBehaviour> Started () {
			var behaviours = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var behaviour in behaviours.Where (b => !b.started).ToList ()) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
			return behaviours;
		}

		// One frame: Update on each behaviour of an active object, then the coroutines that are
		// due, then a level that was asked for; the axes held are kept for the next frame.
		public static void Frame (float step) {
			time += step;
			foreach (var behaviour in Started ())
				behaviour.Call ("Update");
			foreach (var due in routines.Where (r => r.wake <= time).ToList ()) {
				routines.Remove (due);
				Resume (due.routine);
			}
			Input.held = new Dictionary<string, float> (Input.axes);
			if (Application.levelToLoad is int level) {
				Application.loadedLevel = level;
				Application.levelToLoad = null;
				LoadLevel ();
			}
		}

		// Runs a coroutine to its next yield, and keeps it until its WaitForSeconds runs out.
		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}
