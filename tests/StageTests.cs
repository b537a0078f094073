/*
 * Plays levels from the menu into the stage scenes and checks driving, scoring, traffic, road
 * sections, level end, crash and escape. It reads results from status lines, the output log and
 * the scripts' static fields. Start launches fresh and clicks through to a level, and Finish adds
 * a right tilt and full throttle, then waits for the level-completed panel. Z reads the jeep's
 * position from the end of each status line. Until advances in 0.02 s steps, so its loops stop
 * soon after a panel appears.
 */
using UnityEngine;
using Xunit;
using static Play;

public class StageTests {

	/// <summary>
	/// From the launch, through the menu, into the level.
	/// </summary>
	static string Start (int level) {

		Launch ();
		return Run ("wait 7", "click MainMenuUI.Play", "click StageLevels.PlayLevel " + level);
	}

	/// <summary>
	/// Full throttle along the road's right edge, clear of the traffic lanes, to the level's finish.
	/// </summary>
	static string Finish (int level) {

		Start (level);
		// The tilt is set before the throttle press so the jeep heads for the edge at once, and
		// Until fails the test if the panel takes longer than 200 s.
		Run ("tilt 1", "click CarController2.OnButtonPress");
		return Until ("LevelCompleted", 200f);
	}

	[Fact]
	public void TheJeepDrivesForwardAndTheThrottleCoastAndBrakeAndTiltSteerIt () {

		float z = Z (Start (1));
		string status = Run ("wait 1");
		// With no input the jeep covers 50 units in 1 s at 20 Kmh, checked to one decimal place.
		Assert.Equal (z + 50f, Z (status), 1);
		Assert.Contains ("Speed \"20 Kmh\" | Score \"\" | jeep (-352.0,", status);

		// Tilt 0.5 moves the jeep 10 units right in 0.1 s, from -352 to -342, and another second
		// stops it at -291, scene one's right edge.
		Assert.Contains ("jeep (-342.0,", Run ("tilt 0.5", "wait 0.1"));
		Assert.Contains ("jeep (-291.0,", Run ("wait 1"));

		z = Z (Run ("tilt 0"));
		// Pitch is read before the throttle so that a rise shows the engine sound following the
		// speed.
		float pitch = CarController2.source.pitch;
		status = Run ("click CarController2.OnButtonPress", "wait 2");
		Assert.True (Z (status) - z > 150f, "throttle: " + (Z (status) - z));
		Assert.True (CarController2.source.pitch > pitch);
		Assert.DoesNotContain ("Speed \"20 Kmh\"", status);

		z = Z (Run ("wait 0.5"));
		float fast = Z (Run ("wait 0.5")) - z;
		Run ("click CarController2.OnButtonRelease");
		// Coasting is measured after a 0.5 s wait following the release; it must fall below the
		// throttle speed yet stay above 25 units per half-second, so the jeep has not stopped.
		z = Z (Run ("wait 0.5"));
		float coasting = Z (Run ("wait 0.5")) - z;
		Assert.True (coasting < fast && coasting > 25f, "coasting: " + coasting + " after " + fast);

		Run ("click CarController2.OnBrakePress");
		z = Z (Run ("wait 0.5"));
		float braked = Z (Run ("wait 0.5")) - z;
		Assert.True (braked < coasting, "braked: " + braked + " after " + coasting);
	}

	[Fact]
	public void TheRoadIsWiderInSceneOneThanInScenesTwoAndThree () {

		// Each tuple gives a level with its left and right x limits: -410 to -291 in scene 1 and
		// -388 to -316 in scenes 2 and 3. One second of full left tilt and two of right reach each
		// limit.
		foreach ((int level, string left, string right) in new[] { (1, "-410.0", "-291.0"), (11, "-388.0", "-316.0"), (21, "-388.0", "-316.0") }) {
			Start (level);
			Assert.Contains ("jeep (" + left + ",", Run ("tilt -1", "wait 1"));
			Assert.Contains ("jeep (" + right + ",", Run ("tilt 1", "wait 2"));
		}
	}

	[Fact]
	public void AtTheLevelsDistanceTimeStopsAndTheNextLevelOpensWithTheHighScoreSaved () {

		string status = Finish (1);
		// Level 1 ends just past 8000 with time frozen, so the final wait must leave z unchanged.
		Assert.InRange (CarController2.JeepPos, 8000f, 8005f);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (CarController2.source.mute);
		Assert.Equal (2, PlayerPrefs.GetInt ("unlock"));
		Assert.True (CollisionRules.CountScore > 100);
		Assert.Equal (CollisionRules.CountScore, PlayerPrefs.GetInt ("Hscore"));
		// The menu already logs one shown ad at 7 s, so a count of two means the level end shows
		// one more.
		Assert.Equal (2, output.ToString ().Split ("ad: Unity ad shown").Length - 1);
		Assert.Equal (Z (status), Z (Run ("wait 1")));
	}

	[Fact]
	public void FinishingAnyLevelSavesARecordScoreAtThatLevelsDistance () {

		Finish (16);
		// Level 16 ends between 20000 and 20005 and unlocks 17 under the stage-two key.
		Assert.InRange (CarController2.JeepPos, 20000f, 20005f);
		Assert.Equal (17, PlayerPrefs.GetInt ("unlock2"));
		Assert.True (CollisionRules.CountScore > 100);
		Assert.Equal (CollisionRules.CountScore, PlayerPrefs.GetInt ("Hscore"));
	}

	[Fact]
	public void NextLevelRunsTimeAgainAndBuildsItsSceneWithTheLevelRaised () {

		Finish (1);
		foreach ((string button, int scene) in new[] { ("Levels", 1), ("Levels2", 2), ("Levels3", 3) }) {
			// count is read before each click because each Next button raises it by one, while the
			// scene comes from the button and not from the level.
			int level = StageLevels.count;
			string status = Run ("click NextLevels." + button);
			Assert.Equal (1f, Time.timeScale);
			Assert.Equal (level + 1, StageLevels.count);
			Assert.StartsWith ("scene " + scene + " | shown:  |", status);
			Assert.Contains ("jeep (-352.0, 10.3, 0.0)", status);
			// One 0.02 s step moves the jeep about 1 unit from 0, which is 50 units per second
			// again.
			Assert.Equal (1f, Z (Run ("wait 0.02")), 1);
			Assert.True (Named ("Traffic1 car1").activeInHierarchy);
		}
	}

	[Fact]
	public void DrivingIntoACarStopsTheJeepShowsGameOverSavesTheScoreAndShakesTheCamera () {

		Start (1);
		// This is set after Start because Launch resets CountScore to 0, and the crash saves 150
		// as Hscore since nothing higher is saved.
		CollisionRules.CountScore = 150; // carried from earlier levels
		// With no input the jeep drives straight into the first car of Traffic1.
		string status = Until ("GameOver");
		Transform camera = Find<CameraShake> ().transform;
		Assert.NotEqual (new Vector3 (0f, 6f, -14f), camera.localPosition);
		Assert.True (CameraShake.isShake);
		Assert.True (CarController2.source.mute);
		Assert.Equal (150, PlayerPrefs.GetInt ("Hscore"));
		Assert.Contains ("sound: Traffic1 car1 plays", output.ToString ());
		Assert.True (Named ("Traffic1 car1").GetComponent<AudioSource> ().isPlaying);

		// One more second later the jeep has not moved, the camera is back at (0, 6, -14) and the
		// shaking has stopped.
		Assert.Equal (Z (status), Z (Run ("wait 1")));
		Assert.Equal (new Vector3 (0f, 6f, -14f), camera.localPosition);
		Assert.False (CameraShake.isShake);
	}

	[Fact]
	public void AScoreBelowTheBestSavedByAnEarlierRunLeavesTheBest () {

		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("Hscore", 300);
		Launch (keepSaved: true);
		// The level is entered without waiting for the menu, with a best of 300 already saved.
		Run ("click StageLevels.PlayLevel 1");
		CollisionRules.CountScore = 150;
		Until ("GameOver");

		// A second keepSaved launch shows that the menu's high score is still 300, because 150 is
		// lower.
		Launch (keepSaved: true);
		Assert.Contains ("HighScore \"300\"", Run ("wait 7"));
	}

	[Fact]
	public void EachCarPassedScoresTen () {

		Start (1);
		// Tilt 1 keeps the jeep clear of the cars; 11 s passes the first car for 10 points, and
		// 1.6 s more passes the next for 20.
		Assert.Contains ("Score \"10\"", Run ("tilt 1", "wait 11"));
		Assert.Contains ("Score \"20\"", Run ("wait 1.6"));
	}

	[Fact]
	public void PassedCarsHideAndTheTwoTrafficGroupsTakeTurnsAhead () {

		Start (1);
		Run ("tilt 1", "wait 11");
		Assert.False (Named ("Traffic1 car1").activeSelf);
		Assert.True (Named ("Traffic1 car2").activeSelf);

		GameObject traffic1 = Named ("Traffic1"), traffic2 = Named ("Traffic2");
		foreach ((GameObject passed, GameObject next) in new[] { (traffic1, traffic2), (traffic2, traffic1) }) {
			// Waits until the passed group hides; the other group must then sit 700 units ahead of
			// the jeep with all nine of its cars active again.
			while (passed.activeSelf)
				Run ("wait 0.02");
			Assert.Equal (CarController2.JeepPos + 700f, next.transform.position.z, 1);
			Assert.True (next.activeSelf);
			for (int i = 0; i < 9; i++)
				Assert.True (next.transform.GetChild (i).gameObject.activeSelf);
		}
	}

	[Fact]
	public void EnteringARoadSectionMovesTheOtherAheadByTheStagesSpacing () {

		// The section spacing is 4338 in scene 1 and 1280 in scene 2.
		foreach ((int level, float spacing) in new[] { (1, 4338f), (11, 1280f) }) {
			Start (level);
			GameObject area1 = Named ("Area1"), area2 = Named ("Area2");
			Run ("tilt 1", "click CarController2.OnButtonPress");
			foreach ((GameObject entered, GameObject moved) in new[] { (area2, area1), (area1, area2) }) {
				float ahead = entered.transform.position.z + spacing;
				// This is an exact float comparison: the loop ends only when the moved section
				// sits exactly one spacing ahead of the entered one.
				while (moved.transform.position.z != ahead)
					Run ("wait 0.02");
				// At that moment the jeep must lie from 6 to 1 units before the entered section's
				// start, half a spacing behind its centre; for level 1 that is entered z − 2175 to
				// − 2170.
				float edge = entered.transform.position.z - spacing / 2f - 6f;
				Assert.InRange (Find<CarController2> ().transform.position.z, edge, edge + 5f);
			}
		}
	}

	[Fact]
	public void EscapeInTheStageOpensTheQuitPanelMutedContinueAndQuit () {

		Start (1);
		string status = Run ("key escape");
		Assert.True (Shown (status, "QuitPanel"));
		Assert.Equal (0f, AudioListener.volume);

		status = Run ("click EscapeKey.Continue");
		Assert.False (Shown (status, "QuitPanel"));
		Assert.Equal (1f, AudioListener.volume);

		EscapeKey escape = Find<EscapeKey> ();
		// Gives the escape handler an active stage menu and a hidden main menu, so the next escape
		// swaps them instead of opening the quit panel.
		escape.StageMenu = new GameObject ("StageMenu");
		escape.MainMenu = new GameObject ("MainMenu");
		escape.MainMenu.SetActive (false);
		Run ("key escape");
		Assert.True (escape.MainMenu.activeSelf && !escape.StageMenu.activeSelf && !escape.QuitPanel.activeSelf, "stage menu back to the main menu");

		// Escape now opens the quit panel, and Quit ends the program.
		Run ("key escape", "click EscapeKey.Quit");
		Assert.True (Engine.quit);
	}
}
