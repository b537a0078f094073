// The host's part, which the editor's scene files do in Unity: builds scene 0, the menu, and scenes
// 1 to 3, a stage, out of the project's scripts.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// The loaded scene's panels, overlays and buttons, whose showing the status line reports.
	/// </summary>
	static public List<GameObject> panels = new List<GameObject> ();

	static Vector3 carSize = new Vector3 (6f, 4f, 12f);

	/// <summary>
	/// Sideways places of the traffic lanes from the group's x of -358: the jeep's lane, and one to
	/// its right. Cars take them in turn, so the jeep has to steer round them.
	/// </summary>
	static float[] lanes = { 6f, 30f };

	/// <summary>
	/// The scene builder handed to the engine.
	/// </summary>
	public static void Build (int scene) {

		panels.Clear ();
		if (scene == 0)
			Menu ();
		else
			Stage (scene);
	}

	static void Menu () {

		MainMenuUI menu = Make ("MainMenuUI").AddComponent<MainMenuUI> ();
		menu.gameObject.AddComponent<AudioSource> ();
		menu.sound = new AudioClip { name = "click" };
		menu.Loading = Panel ("Loading", true);
		menu.MainMenu = Panel ("MainMenu", false);
		menu.StageMenu = Panel ("StageMenu", false);
		menu.Stage1Panel = Panel ("Stage1Panel", false);
		menu.Stage2Panel = Panel ("Stage2Panel", false);
		menu.Stage3Panel = Panel ("Stage3Panel", false);
		menu.QuitPanel = Panel ("QuitPanel", false);
		for (int level = 2; level <= 30; level++) {
			FieldInfo overlay = typeof (MainMenuUI).GetField ("Level" + level + "Unlock");
			if (overlay != null)
				overlay.SetValue (menu, Panel (overlay.Name, true, level <= 10 ? menu.Stage1Panel : level <= 20 ? menu.Stage2Panel : menu.Stage3Panel));
		}
		menu.HighScore = Label ("HighScore");
		Make ("StageLevels").AddComponent<StageLevels> ();

		Music music = Make ("Music").AddComponent<Music> ();
		music.gameObject.AddComponent<AudioSource> ().Play ();
		music.MusicOn = Panel ("MusicOn", true);
		music.MusicOff = Panel ("MusicOff", false);
	}

	/// <summary>
	/// A stage: the jeep first, so that it moves before the traffic checks it in each step, then its
	/// camera and interface, the two road sections and the two traffic groups.
	/// </summary>
	static void Stage (int scene) {

		GameObject jeep = Make ("jeep", new Vector3 (-352f, 10.31798f, 0f));
		jeep.tag = "Player";
		CarController2 car = jeep.AddComponent<CarController2> ();
		CollisionRules rules = jeep.AddComponent<CollisionRules> ();
		jeep.AddComponent<AudioSource> ();
		jeep.AddComponent<Rigidbody> ();
		Box (jeep, carSize, false);
		Make ("Main Camera", new Vector3 (0f, 6f, -14f), jeep.transform).AddComponent<CameraShake> ();

		car.CountText = Label ("Speed");
		rules.Score = Label ("Score");
		car.LevelCompleted = Panel ("LevelCompleted", false);
		car.LevelCompleted.AddComponent<NextLevels> ();
		rules.image = Panel ("GameOver", false);
		Make ("EscapeKey").AddComponent<EscapeKey> ().QuitPanel = Panel ("QuitPanel", false);

		// Laid as GenerateArea lays them: 4338 apart off the origin in scene 1, 1280 apart at it in
		// scenes 2 and 3.
		float spacing = scene == 1 ? 4338f : 1280f;
		Vector3 road = scene == 1 ? new Vector3 (-261.94f, -155f, 0f) : Vector3.zero;
		AreaManager areas = Make ("AreaManager").AddComponent<AreaManager> ();
		areas.Section1 = Section ("Area1", road, spacing);
		areas.Section1.AddComponent<GenerateArea> ();
		areas.Section2 = Section ("Area2", road + Vector3.forward * spacing, spacing);
		areas.Section2.AddComponent<GenerateArea2> ();
		areas.TrafficGroup1 = Traffic ("Traffic1", 1, 500f);
		areas.TrafficGroup1.transform.GetChild (0).gameObject.AddComponent<FirstCarTraffic1> ();
		areas.TrafficGroup2 = Traffic ("Traffic2", 12, 500f);
		areas.TrafficGroup2.SetActive (false);
	}

	static GameObject Section (string name, Vector3 at, float length) {

		GameObject section = Make (name, at);
		Box (section, new Vector3 (1000f, 1000f, length), true);
		return section;
	}

	/// <summary>
	/// Nine cars 80 apart, each with its sound, its box and a score trigger across the road. The
	/// scripts DestroyThis(first) to DestroyThis(first + 9) go on the first eight cars in turn, and
	/// DestroyThis(first + 10), which brings on the other group, on the last.
	/// </summary>
	static GameObject Traffic (string name, int first, float z) {

		GameObject group = Make (name, new Vector3 (-358f, 10.31798f, z));
		for (int i = 0; i < 9; i++) {
			GameObject car = Make (name + " car" + (i + 1), new Vector3 (lanes [i % lanes.Length], 0f, i * 80f), group.transform);
			car.tag = "Traffic";
			car.AddComponent<AudioSource> ();
			Box (car, carSize, false);
			GameObject score = Make ("ScoreTraffic", Vector3.zero, car.transform);
			score.tag = "ScoreTraffic";
			Box (score, new Vector3 (200f, 20f, 2f), true);
		}
		for (int n = first; n <= first + 10; n++)
			group.transform.GetChild (n == first + 10 ? 8 : (n - first) % 8).gameObject.AddComponent (Type.GetType ("DestroyThis" + (n == 1 ? "" : n.ToString ()) + ", Game"));
		return group;
	}

	static GameObject Make (string name, Vector3 at = default (Vector3), Transform parent = null) {

		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = at;
		return go;
	}

	static GameObject Panel (string name, bool shown, GameObject parent = null) {

		GameObject panel = Make (name, Vector3.zero, parent?.transform);
		panel.SetActive (shown);
		panels.Add (panel);
		return panel;
	}

	static Text Label (string name) {

		return Make (name).AddComponent<Text> ();
	}

	static void Box (GameObject go, Vector3 size, bool trigger) {

		Collider box = go.AddComponent<Collider> ();
		box.size = size;
		box.isTrigger = trigger;
	}
}
