// The stand-in's own frame loop, doing the engine's part: it holds the scene, runs each frame's
// messages in the engine's order, checks triggers, resumes coroutines and holds the frame's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Loop {
		public const float Step = 0.02f;

		internal class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly HashSet<Component> begun = new HashSet<Component>();
		private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static double time;

		/// <summary>The frame's input: keys released, the point where the left button was released, the Horizontal axis.</summary>
		public static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		public static Vector2? click;
		public static float horizontal;

		/// <summary>The lines drawn in the last OnGUI pass.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static string loadedScene;

		public static void Reset() {
			objects.Clear();
			coroutines.Clear();
			begun.Clear();
			touching.Clear();
			released.Clear();
			drawn.Clear();
			click = null;
			horizontal = 0;
			time = 0;
			loadedScene = null;
		}

		/// <summary>Sets a serialized field by name, public or private, as scene loading does.</summary>
		public static void Set(object component, string field, object value) {
			component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.SetValue(component, value);
		}

		internal static List<GameObject> Active() {
			return objects.FindAll(go => go.activeSelf);
		}

		private static bool Alive(Component component) {
			return component.gameObject.activeSelf && objects.Contains(component.gameObject)
				&& component.gameObject.components.Contains(component);
		}

		private static List<T> All<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject go in Active()) {
				foreach (Component component in go.components) {
					if (component is T t) {
						found.Add(t);
					}
				}
			}
			return found;
		}

		/// <summary>Calls the message by name at any access level, as the engine does.</summary>
		private static void Send(Component component, string message, params object[] args) {
			if (!Alive(component)) {
				return;
			}
			(Type, string) key = (component.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method)) {
				method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[key] = method;
			}
			method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		private static void SendAll(string message) {
			foreach (MonoBehaviour behaviour in All<MonoBehaviour>()) {
				Send(behaviour, message);
			}
		}

		public static void Frame() {
			List<MonoBehaviour> fresh = All<MonoBehaviour>().FindAll(begun.Add);
			fresh.ForEach(b => Send(b, "Awake"));
			fresh.ForEach(b => Send(b, "Start"));
			SendAll("FixedUpdate");
			CheckTriggers();
			SendAll("Update");
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutines.Contains(coroutine) && coroutine.due <= time + 1e-6) {
					Resume(coroutine);
				}
			}
			drawn.Clear();
			SendAll("OnGUI");
			released.Clear();
			click = null;
			time += Step;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Resume(coroutine);
		}

		private static void Resume(Coroutine coroutine) {
			if (!Alive(coroutine.owner) || !coroutine.routine.MoveNext()) {
				coroutines.Remove(coroutine);
				return;
			}
			coroutine.due = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
		}

		/// <summary>Each pair of active colliders that starts or stops overlapping tells every behaviour of both.</summary>
		private static void CheckTriggers() {
			touching.RemoveWhere(pair => !Alive(pair.Item1) || !Alive(pair.Item2));
			List<Collider2D> colliders = All<Collider2D>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					bool overlap = Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2
						&& Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
					// Colliders keep their order from frame to frame, so (a, b) alone names the pair.
					if (overlap ? !touching.Add((a, b)) : !touching.Remove((a, b))) {
						continue;
					}
					string message = overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D";
					Tell(a, message, b);
					Tell(b, message, a);
				}
			}
		}

		private static void Tell(Collider2D collider, string message, Collider2D other) {
			foreach (Component component in collider.gameObject.components.ToArray()) {
				if (component is MonoBehaviour) {
					Send(component, message, other);
				}
			}
		}
	}
}
