// Does the Unity player's part for one script of src/Assets/Scripts: creates it, calls Start once,
// then runs frames, each Update and then OnGUI, with standard input as the clicks, typing and Enter.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine;

public class Player {
	public MonoBehaviour script;
	string text; // the GUIText's text last shown
	string shownButtons = "";

	public Player(string name) {
		// GetType with true throws when no type has this name in the assembly that holds testi,
		// and the cast fails if that type is not a MonoBehaviour.
		script = (MonoBehaviour)Activator.CreateInstance(typeof(testi).Assembly.GetType(name, true));
		Call("Start");
		Frame(0, null); // the first frame draws the buttons before any input comes
	}

	// A line that is the label of a button drawn in the last OnGUI clicks it; any other line is
	// typed into the field, and Return is held in the next frame's Update.
	public void Frame(float deltaTime, string line) {
		Time.deltaTime = deltaTime;
		Call("Update");
		// Clearing after Update means a Return added below is seen only by the next frame's
		// Update, and for that one frame only.
		Input.held.Clear();
		if (line != null && GUI.buttons.Contains(line)) {
			GUI.clicked = line;
		}
		else if (line != null) {
			GUI.typed = line;
			Input.held.Add(KeyCode.Return);
		}
		// Clearing just before OnGUI keeps the labels the last OnGUI drew, so the lookup above
		// matches only buttons that were on screen.
		GUI.buttons.Clear();
		Call("OnGUI");
		// A click or typed text reaches only this one OnGUI.
		GUI.clicked = GUI.typed = null;
		string buttons = string.Join(" ", GUI.buttons.ConvertAll(label => "[" + label + "]"));
		if (buttons != shownButtons) {
			Console.WriteLine(shownButtons = buttons);
		}
		if (script.guiText.text != text) {
			Console.WriteLine(text = script.guiText.text);
		}
	}

	void Call(string method) {
		try {
			// A script without the method is skipped, since GetMethod gives null.
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
		}
		catch (TargetInvocationException e) {
			// An exception from the script is printed and the frames go on.
			Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}

	static void Main(string[] args) {
		var player = new Player(args.Length > 0 ? args[0] : "testi");
		var lines = new ConcurrentQueue<string>();
		new Thread(() => {
			string line;
			do {
				// The null that ReadLine gives at the end of input is queued too, and it ends the
				// main loop.
				lines.Enqueue(line = Console.ReadLine());
			} while (line != null);
		}) { IsBackground = true }.Start();
		var clock = Stopwatch.StartNew();
		double last = 0;
		bool ended = false;
		while (!ended) {
			Thread.Sleep(20);
			ended = lines.TryDequeue(out string line) && line == null; // the last frame lets its Enter through
			double now = clock.Elapsed.TotalSeconds;
			// deltaTime is the real time since the last frame, about 0.02 seconds with the sleep
			// above.
			player.Frame((float)(now - last), line);
			last = now;
		}
	}
}
