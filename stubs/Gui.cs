// Stand-in for UnityEngine's immediate-mode GUI, drawn as text: each drawing call adds one line to
// the frame's drawn lines, and a button is pressed by the frame's click. Only what src/ calls.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public string name;
		public TextAnchor alignment;
		public int fontSize;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();

		/// <summary>A style named by a string, as the skin's custom styles are.</summary>
		public static implicit operator GUIStyle(string name) {
			return new GUIStyle { name = name };
		}
	}

	public class GUISkin : ScriptableObject {
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix;

		private static Vector2 origin;
		private static readonly Stack<Vector2> origins = new Stack<Vector2>();

		/// <summary>The rect on the screen, offset by the enclosing window and group.</summary>
		private static Rect OnScreen(Rect position) {
			return new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height);
		}

		private static void Draw(string kind, Rect position, string text) {
			Rect r = OnScreen(position);
			Loop.drawn.Add(kind + " " + r.x + "," + r.y + " " + r.width + "x" + r.height + " " + text);
		}

		public static void DrawTexture(Rect position, Texture image) {
			Draw("texture", position, image?.name);
		}

		public static void Label(Rect position, string text) {
			Draw("label", position, text);
		}

		public static void Box(Rect position, string text) {
			Draw("box", position, text);
		}

		/// <summary>Records the title and runs the window's function inside its rect.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			Draw("window", clientRect, text);
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}

		public static void DragWindow(Rect position) {
		}

		public static void BeginGroup(Rect position) {
			origins.Push(origin);
			origin = new Vector2(origin.x + position.x, origin.y + position.y);
		}

		public static void EndGroup() {
			origin = origins.Pop();
		}

		/// <summary>True when this frame's click falls in the rect; one click presses one button.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			Draw("button", position, style.name + text);
			Rect r = OnScreen(position);
			if (Loop.click is Vector2 point && point.x >= r.x && point.y >= r.y
				&& point.x < r.x + r.width && point.y < r.y + r.height) {
				Loop.click = null;
				return true;
			}
			return false;
		}
	}

	/// <summary>Reads the frame's input that Loop holds.</summary>
	public static class Input {
		public static bool GetKeyUp(KeyCode key) {
			return Loop.released.Contains(key);
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && Loop.click != null;
		}

		public static float GetAxis(string axisName) {
			return axisName == "Horizontal" ? Loop.horizontal : 0;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			System.Console.WriteLine("load scene " + sceneName);
			Loop.loadedScene = sceneName;
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput {

	public static class CrossPlatformInputManager {
		public static float GetAxis(string name) {
			return UnityEngine.Input.GetAxis(name);
		}
	}
}
