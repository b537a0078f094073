using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the example as a player would: a launch, then typed commands.
/// </summary>
static class Play {

	/// <summary>
	/// What the program printed since the launch, status lines included.
	/// </summary>
	public static StringWriter output;

	/// <summary>
	/// Launches the program with the scripts' statics as a new run has them (they outlive a scene,
	/// as in Unity), and with no saved preferences unless an earlier run's are kept.
	/// </summary>
	public static string Launch (bool keepSaved = false) {

		if (!keepSaved)
			PlayerPrefs.DeleteAll ();
		StageLevels.count = 0;
		CollisionRules.CountScore = 0;
		CarController2.isCollide = false;
		CarController2.HighScore = 100;
		CameraShake.isShake = false;
		output = new StringWriter ();
		Console.SetOut (output);
		Console.SetError (TextWriter.Null);
		Program.Start ();
		return Program.Status ();
	}

	/// <summary>
	/// Types the commands; gives the last status line.
	/// </summary>
	public static string Run (params string[] commands) {

		string status = null;
		foreach (string command in commands) {
			status = Program.Command (command);
			output.WriteLine (status);
		}
		return status;
	}

	/// <summary>
	/// Waits in steps until the panel is shown; gives that status line.
	/// </summary>
	public static string Until (string panel, float seconds = 120f) {

		for (float t = 0f; t < seconds; t += Engine.step) {
			string status = Run ("wait 0.02");
			if (Shown (status, panel))
				return status;
		}
		throw new Xunit.Sdk.XunitException (panel + " was not shown in " + seconds + " s");
	}

	public static bool Shown (string status, string panel) {

		return (" " + status.Split (" | ") [1].Substring ("shown:".Length) + " ").Contains (" " + panel + " ");
	}

	public static T Find<T> () where T : Component {

		return (T) Program.Find (typeof (T));
	}

	public static GameObject Named (string name) {

		return Engine.objects.Find (go => go.name == name);
	}

	/// <summary>
	/// The jeep's z from the status line.
	/// </summary>
	public static float Z (string status) {

		string jeep = status.Substring (status.LastIndexOf ('(') + 1).TrimEnd (')');
		return float.Parse (jeep.Split (", ") [2], System.Globalization.CultureInfo.InvariantCulture);
	}
}
