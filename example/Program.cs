// The host's part, which Unity does on the phone: it launches the game, runs the frames and takes
// the player's input as typed commands, one a line, printing a status line after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	static void Main () {

		Start ();
		Console.WriteLine (Status ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Command (line));
	}

	/// <summary>
	/// Launches the game: a fresh engine, given the scene builder, with the menu scene loaded.
	/// </summary>
	public static void Start () {

		Engine.Reset ();
		SceneManager.sceneLoaded = Scenes.Build;
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Carries out one command and gives the status line, or an error for a command it can't do.
	/// </summary>
	public static string Command (string line) {

		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words [0] : "";
		if (verb == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			for (int i = (int) Math.Round (seconds / Engine.step); i > 0; i--)
				Engine.Step ();
		} else if (verb == "click" && (words.Length == 2 || words.Length == 3)) {
			string error = Click (words [1], words.Skip (2).ToArray ());
			if (error != null)
				return "error: " + error;
		} else if (verb == "key" && words.Length == 2 && words [1] == "escape") {
			Engine.PressKey (KeyCode.Escape);
			Engine.Step ();
		} else if (verb == "tilt" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float tilt)) {
			Input.acceleration.x = Mathf.Clamp (tilt, -1f, 1f);
		} else if (verb == "quit" && words.Length == 1) {
			Engine.quit = true;
		} else {
			return "error: unknown command: " + line;
		}
		return Status ();
	}

	/// <summary>
	/// A button: calls the public method, with the number where given, on the scene's component of
	/// that type. Gives what went wrong, or null.
	/// </summary>
	static string Click (string button, string[] number) {

		string[] names = button.Split ('.');
		Type type = names.Length == 2 ? typeof (StageLevels).Assembly.GetType (names [0]) : null;
		Component target = type == null ? null : Find (type);
		MethodInfo method = target?.GetType ().GetMethod (names [names.Length - 1], BindingFlags.Instance | BindingFlags.Public);
		if (method == null || method.GetParameters ().Length != number.Length)
			return "the scene has no button " + button + (number.Length > 0 ? " with a number" : "");
		try {
			method.Invoke (target, number.Length == 0 ? null : new object[] { Convert.ChangeType (number [0], method.GetParameters () [0].ParameterType, CultureInfo.InvariantCulture) });
		} catch (FormatException) {
			return "not a number: " + number [0];
		} catch (TargetInvocationException e) {
			return e.InnerException.Message;
		}
		return null;
	}

	/// <summary>
	/// The loaded scene's component of that type, or null.
	/// </summary>
	public static Component Find (Type type) {

		return Engine.objects.Select (go => go.GetComponent (type)).FirstOrDefault (c => c != null);
	}

	/// <summary>
	/// The loaded scene, the panels and overlays that are shown, each text, and the jeep's position.
	/// </summary>
	public static string Status () {

		string shown = string.Join (" ", Scenes.panels.Where (p => p.activeInHierarchy).Select (p => p.name));
		string texts = string.Join (" | ", Engine.objects.Select (go => go.GetComponent<Text> ()).Where (t => t != null).Select (t => t.gameObject.name + " \"" + t.text.Trim () + "\""));
		GameObject jeep = Engine.objects.Find (go => go.name == "jeep");
		return "scene " + Application.loadedLevel + " | shown: " + shown + " | " + texts + " | jeep " + (jeep == null ? "-" : jeep.transform.position.ToString ());
	}
}
