// Stand-in for UnityEngine's scene objects: Object, GameObject, Component, MonoBehaviour,
// Transform and the component types the scripts use. Only the members that src/ and play/ call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }

		/// <summary>A GameObject leaves the scene, its sounds cut off; a component leaves its object.</summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject go) {
				Loop.objects.Remove(go);
				go.components.ForEach(c => { if (c is AudioSource source && source.isPlaying) source.Stop(); });
				Console.WriteLine(go.name + " leaves the scene");
			} else if (obj is Component component) {
				component.gameObject.components.Remove(component);
			}
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; } = new Transform();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			Loop.objects.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component {
			T component = Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.Find(c => c is T) as T;
		}

		/// <summary>Finds, as the engine does, only objects that are active in the scene.</summary>
		public static GameObject Find(string name) {
			return Loop.Active().Find(go => go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Loop.Active().Find(go => go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Loop.Active().FindAll(go => go.tag == tag).ToArray();
		}
	}

	/// <summary>Children follow their parent; setting the parent keeps the world position.</summary>
	public class Transform {
		private Vector3 local;
		private Transform up;

		public Vector3 position {
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		public Transform parent {
			get { return up; }
			set {
				Vector3 world = position;
				up = value;
				position = world;
			}
		}

		public void Translate(Vector3 translation) {
			position = position + translation;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		/// <summary>Runs the routine at once up to its first yield; the loop resumes it.</summary>
		public void StartCoroutine(IEnumerator routine) {
			Loop.StartCoroutine(this, routine);
		}

		public void StopCoroutine(IEnumerator routine) {
			Loop.coroutines.RemoveAll(c => c.routine == routine);
		}

		public void StopAllCoroutines() {
			Loop.coroutines.RemoveAll(c => c.owner == this);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	// Blank assets: the art and sound are placeholders that carry only a name.
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
	}

	public class AudioClip : Object {
	}

	public class ScriptableObject : Object {
	}

	public class TextAsset : Object {
		public string text { get; set; }
	}

	public static class Resources {
		/// <summary>Reads Resources/name.txt beside the program; null where there is none.</summary>
		public static Object Load(string path) {
			string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!System.IO.File.Exists(file)) {
				return null;
			}
			return new TextAsset { name = path, text = System.IO.File.ReadAllText(file) };
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Console.WriteLine(gameObject.name + " plays " + clip?.name);
		}

		public void Stop() {
			isPlaying = false;
			Console.WriteLine(gameObject.name + " stops " + clip?.name);
		}
	}

	public class Animator : Component {
		private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) {
			floats[name] = value;
		}

		public float GetFloat(string name) {
			return floats.TryGetValue(name, out float value) ? value : 0;
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	/// <summary>A box of this size centred on its transform.</summary>
	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Time {
		public static float deltaTime { get { return Loop.Step; } }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}
