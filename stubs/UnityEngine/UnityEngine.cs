// A stand-in for the Unity engine: only the members that the scripts in src/Assets/Scripts call.
// The frame's input is public static state that a host (example/, the tests) sets.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIText {
		public string text;
	}

	public class MonoBehaviour {
		public GUIText guiText = new GUIText();

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public struct Rect {
		/// <summary>
		/// The arguments are dropped in this stub, unlike Unity, where a Rect keeps its position
		/// and size.
		/// </summary>
		public Rect(float x, float y, float width, float height) {
		}
	}

	public static class GUI {
		public static string clicked; // the label of the button clicked this frame
		public static string typed; // the text typed into the field this frame
		public static List<string> buttons = new List<string>(); // the labels drawn this frame

		public static string TextField(Rect position, string text, int maxLength) {
			text = typed ?? text ?? "";
			return text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}

		public static bool Button(Rect position, string text) {
			buttons.Add(text);
			return text == clicked;
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { // max left out
			return random.Next(min, max);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public enum KeyCode { Return }

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}

		public static void ClearDeveloperConsole() { // no developer console to clear here
		}
	}

	public static class Mathf {
		public static float Round(float f) {
			return System.MathF.Round(f);
		}
	}
}
