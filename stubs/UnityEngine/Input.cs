// Stand-in for the Unity engine, not Unity itself: input as the host sets it for the frame, the
// clock, the screen, scene loading and the immediate-mode GUI.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { A, D, S, W, Space, Escape }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool[] mouse = new bool[3];
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		static bool[] mouseBefore = new bool[3];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return keysBefore.Contains(key) && !keys.Contains(key); }
		public static bool GetMouseButton (int button) { return mouse[button]; }
		public static bool GetMouseButtonDown (int button) { return mouse[button] && !mouseBefore[button]; }

		internal static void EndFrame () {
			keysBefore = new HashSet<KeyCode>(keys);
			mouse.CopyTo(mouseBefore, 0);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 600;
		public static bool showCursor = true;
	}

	public static class Application {
		// The host opens the scene before the next frame.
		public static void LoadLevel (string name) { Engine.levelToLoad = name; }
		public static void Quit () { Engine.quit = true; }
	}

	/// <summary>
	/// Immediate-mode GUI: keeps what the frame drew for the host to show. GUI rects run down from
	/// the top of the screen, the pointer up from the bottom.
	/// </summary>
	public static class GUI {
		public class Drawn {
			public string kind, content;
			public Rect rect;
			public Color color;

			public override string ToString () {
				return kind + " " + content + (kind == "Button" ? " " + rect.width + "px " + color : "");
			}
		}

		public static Color color = Color.white;
		public static List<Drawn> drawn = new List<Drawn>();

		static void Draw (string kind, Rect position, object content) {
			drawn.Add(new Drawn { kind = kind, rect = position, content = "" + content, color = color });
		}

		static Vector2 Pointer () { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }

		public static void Label (Rect position, string text) { Draw("Label", position, text); }
		public static void Label (Rect position, Texture image) { Draw("Label", position, image); }
		public static void Box (Rect position, string text) { Draw("Box", position, text); }
		public static void DrawTexture (Rect position, Texture image) { Draw("DrawTexture", position, image); }

		// True when the frame's click lies in the rect.
		public static bool Button (Rect position, string text) {
			Draw("Button", position, text);
			return Input.GetMouseButtonDown(0) && position.Contains(Pointer());
		}

		public static bool Button (Rect position, Texture image) { return Button(position, "" + image); }

		// Follows the pointer while button 0 is held in the rect.
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) {
			if (Input.GetMouseButton(0) && position.Contains(Pointer()))
				value = leftValue + (Pointer().x - position.x) / position.width * (rightValue - leftValue);
			Draw("Slider", position, value.ToString("0.00"));
			return value;
		}
	}
}
