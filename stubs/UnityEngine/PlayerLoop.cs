// Stand-in for the Unity engine's player loop, driven by the host (the example or a test): it keeps
// the scene builders, loads levels and runs frames. As in Unity: Awake and OnEnable when an object
// first becomes active, OnEnable each time after, Start before the first Update, Update every frame
// while active and enabled; coroutines go on each frame; Invoke fires after its delay.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class PlayerLoop {
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static int nextLevel = -1;
		internal static KeyCode keyDown;
		static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static KeyCode pressed;
		static bool loading;
		static float clock;
		static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		// build makes the level's objects, as Unity loads a scene.
		public static void Register(int level, Action build) {
			levels[level] = build;
		}

		// The key is down during the next frame.
		public static void Press(KeyCode key) {
			pressed = key;
		}

		public static void Run(float seconds) {
			for (float time = 0; time < seconds; time += Time.deltaTime) Frame();
		}

		public static void Frame() {
			if (nextLevel >= 0) Load();
			keyDown = pressed;
			pressed = KeyCode.None;
			clock += Time.deltaTime;
			KeyValuePair<MonoBehaviour, IEnumerator>[] running = coroutines.ToArray();
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (IsLive(behaviour) && started.Add(behaviour)) behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (IsLive(behaviour) && started.Contains(behaviour)) behaviour.Send("Update");
			}
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> coroutine in running) {
				if (coroutine.Key.gameObject.destroyed || !coroutine.Value.MoveNext()) coroutines.Remove(coroutine);
			}
			foreach (Tuple<MonoBehaviour, string, float> invoke in invokes.Where(i => i.Item3 <= clock).ToArray()) {
				invokes.Remove(invoke);
				if (!invoke.Item1.gameObject.destroyed) invoke.Item1.Send(invoke.Item2);
			}
			keyDown = KeyCode.None;
		}

		// A coroutine runs to its first yield at once.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay) {
			invokes.Add(Tuple.Create(owner, method, clock + delay));
		}

		internal static void Wake(GameObject gameObject) {
			if (loading || !gameObject.activeInHierarchy) return;
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray()) {
				if (awoken.Add(behaviour)) behaviour.Send("Awake");
				if (behaviour.enabled) behaviour.Send("OnEnable");
			}
			foreach (Transform child in gameObject.transform.children.ToArray()) Wake(child.gameObject);
		}

		// The old scene's objects go, then the level is built and its active objects wake.
		static void Load() {
			int level = nextLevel;
			nextLevel = -1;
			foreach (GameObject gameObject in objects) gameObject.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			awoken.Clear();
			started.Clear();
			loading = true;
			levels[level]();
			loading = false;
			foreach (GameObject gameObject in objects.Where(g => g.transform.parent == null).ToArray()) Wake(gameObject);
		}

		static MonoBehaviour[] Behaviours() {
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		static bool IsLive(MonoBehaviour behaviour) {
			return !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy && behaviour.enabled;
		}
	}
}
