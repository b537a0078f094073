/*
 * Drives the menu scene the way a player would, through Play's launch and typed commands. It
 * checks the panels shown on the status line, the output log since launch, saved preferences and
 * public fields read by reflection. Launch clears saved preferences unless keepSaved is set, so a
 * test that needs saved progress or a high score writes it between DeleteAll and Launch. Most
 * tests first wait 7 seconds so the loading panel gives way to the main menu before any click.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests {

	[Fact]
	public void LaunchShowsLoadingThenTheMainMenuWithTheSavedHighScoreAndAds () {

		// DeleteAll comes first so that only the high score set next is saved, and keepSaved then
		// stops Launch from wiping it.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("Hscore", 250);
		string status = Launch (keepSaved: true);
		Assert.True (Shown (status, "Loading"));
		Assert.False (Shown (status, "MainMenu"));

		// 6.9 s is just short of the switch: loading is still shown and the ads requested at
		// launch are logged, but no shown-ad line has been printed yet.
		status = Run ("wait 6.9");
		Assert.True (Shown (status, "Loading"));
		Assert.Contains ("ad: AdMob interstitial requested", output.ToString ());
		Assert.Contains ("ad: Unity Ads initialised", output.ToString ());
		Assert.DoesNotContain ("ad: Unity ad shown", output.ToString ());

		// This brings the total to 7 s, where the main menu replaces loading, shows the saved 250
		// and logs the ad being shown.
		status = Run ("wait 0.1");
		Assert.True (Shown (status, "MainMenu"));
		Assert.False (Shown (status, "Loading"));
		Assert.Contains ("HighScore \"250\"", status);
		Assert.Contains ("ad: Unity ad shown", output.ToString ());
	}

	[Fact]
	public void PlayGoesToTheStageMenuWithTheClickSoundAndAnInterstitialAndBackReturns () {

		Launch ();
		// output holds everything printed since Launch, so these lines only prove that the wait or
		// the click printed them at some point.
		string status = Run ("wait 7", "click MainMenuUI.Play");
		Assert.True (Shown (status, "StageMenu"));
		Assert.False (Shown (status, "MainMenu"));
		Assert.Contains ("sound: MainMenuUI plays click", output.ToString ());
		Assert.Contains ("ad: AdMob interstitial shown", output.ToString ());

		status = Run ("click MainMenuUI.Back");
		Assert.True (Shown (status, "MainMenu"));
		Assert.False (Shown (status, "StageMenu"));
	}

	[Fact]
	public void EachStageButtonShowsItsLevelPanelAndItsBackButtonReturns () {

		Launch ();
		Run ("wait 7", "click MainMenuUI.Play");
		// The stage number builds both button names and the panel name, so stage 2 clicks
		// Stage2Levels and LevelBack2 and expects Stage2Panel.
		for (int stage = 1; stage <= 3; stage++) {
			string status = Run ("click MainMenuUI.Stage" + stage + "Levels");
			Assert.True (Shown (status, "Stage" + stage + "Panel"));
			Assert.False (Shown (status, "StageMenu"));

			status = Run ("click MainMenuUI.LevelBack" + stage);
			Assert.True (Shown (status, "StageMenu"));
			Assert.False (Shown (status, "Stage" + stage + "Panel"));
		}
	}

	[Fact]
	public void EscapeOpensTheQuitPanelOnTheMainMenuAndStepsBackElsewhere () {

		Launch ();
		// On the main menu, escape opens the quit panel, sets the listener volume to 0 and logs a
		// shown interstitial.
		string status = Run ("wait 7", "key escape");
		Assert.True (Shown (status, "QuitPanel"));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Contains ("ad: AdMob interstitial shown", output.ToString ());

		status = Run ("click MainMenuUI.Continue");
		Assert.False (Shown (status, "QuitPanel"));
		Assert.Equal (1f, AudioListener.volume);

		// From the stage menu, escape steps back to the main menu instead of opening the quit
		// panel.
		status = Run ("click MainMenuUI.Play", "key escape");
		Assert.True (Shown (status, "MainMenu"));
		Assert.False (Shown (status, "QuitPanel"));

		foreach (int stage in new[] { 1, 2, 3 }) {
			// From a level panel, escape goes back one step to the stage menu, not to the main
			// menu, and Back then returns to the main menu for the next pass.
			status = Run ("click MainMenuUI.Play", "click MainMenuUI.Stage" + stage + "Levels", "key escape");
			Assert.True (Shown (status, "StageMenu"));
			Assert.False (Shown (status, "Stage" + stage + "Panel"));
			Run ("click MainMenuUI.Back");
		}

		Run ("key escape", "click MainMenuUI.Quit");
		Assert.True (Engine.quit);
	}

	/// <summary>
	/// The menu of a launch with that progress saved, after its first step.
	/// </summary>
	static MainMenuUI MenuWithProgress (int unlock, int unlock2, int unlock3) {

		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("unlock", unlock);
		PlayerPrefs.SetInt ("unlock2", unlock2);
		PlayerPrefs.SetInt ("unlock3", unlock3);
		Launch (keepSaved: true);
		// One 0.02 s step lets the menu read the saved unlock values and set its overlays before
		// the tests inspect them.
		Run ("wait 0.02");
		return Find<MainMenuUI> ();
	}

	[Fact]
	public void SavedProgressHidesTheLockOfEachOpenLevel () {

		MainMenuUI menu = MenuWithProgress (4, 15, 22);
		for (int level = 2; level <= 30; level++) {
			// Reads the public field Level<n>Unlock by reflection; a level with no such field
			// gives null and passes the check below.
			GameObject overlay = (GameObject) typeof (MainMenuUI).GetField ("Level" + level + "Unlock")?.GetValue (menu);
			// With unlock 4, unlock2 15 and unlock3 22, levels 2–4, 12–15 and 22 count as open and
			// need inactive overlays, while all others need active ones; for example level 5 and
			// level 11 stay locked.
			bool open = level <= 4 || (level >= 12 && level <= 15) || level == 22;
			Assert.True (overlay == null || overlay.activeSelf != open, "Level" + level + "Unlock");
		}
	}

	[Fact]
	public void FinishingTheLastLevelOfAStageKeepsAllItsLevelsOpen () {

		// 11, 21 and 31 are each one past a stage's last level (10, 20, 30), so every field whose
		// name ends in Unlock must be inactive.
		MainMenuUI menu = MenuWithProgress (11, 21, 31);
		Assert.All (typeof (MainMenuUI).GetFields ().Where (f => f.Name.EndsWith ("Unlock")), f => Assert.False (((GameObject) f.GetValue (menu)).activeSelf, f.Name));
	}

	[Fact]
	public void ALevelButtonStartsThatLevelInItsStagesScene () {

		// Levels up to 10 load scene 1, 11 to 20 load scene 2 and from 21 load scene 3, and each
		// load puts the jeep at the same start point.
		foreach ((int level, int scene) in new[] { (3, 1), (10, 1), (11, 2), (15, 2), (20, 2), (21, 3), (25, 3) }) {
			Launch ();
			string status = Run ("wait 7", "click MainMenuUI.Play", "click StageLevels.PlayLevel " + level);
			Assert.Equal (level, StageLevels.count);
			Assert.StartsWith ("scene " + scene + " ", status);
			Assert.Contains ("jeep (-352.0, 10.3, 0.0)", status);
		}

		// The Stages button starts scene 1 without choosing a level.
		Launch ();
		Assert.StartsWith ("scene 1 ", Run ("wait 7", "click MainMenuUI.Stages"));
	}

	[Fact]
	public void MoreGamesFacebookAndRateUsOpenTheirAddresses () {

		Launch ();
		Run ("wait 7", "click MainMenuUI.MoreGames", "click MainMenuUI.Facebook", "click MainMenuUI.RateUs");
		// Counts the output lines that open an https address, which should be one per button.
		Assert.Equal (3, output.ToString ().Split ('\n').Count (l => l.StartsWith ("open https://")));
	}

	[Fact]
	public void AnAdColonyAdShowsOnlyOnceRequested () {

		Launch ();
		// Showing before any request prints that no ad is ready, and nothing is shown.
		Run ("wait 7", "click MainMenuUI.AdCOlShow");
		Assert.Contains ("ad: no AdColony ad ready", output.ToString ());
		Assert.DoesNotContain ("ad: AdColony ad shown", output.ToString ());

		Run ("click MainMenuUI.AdCOlReQ", "click MainMenuUI.AdCOlShow");
		Assert.Contains ("ad: AdColony ad shown", output.ToString ());
	}

	[Fact]
	public void TheMusicButtonsStopAndPlayTheMusicAndSwap () {

		Launch ();
		Run ("wait 7");
		AudioSource music = Find<Music> ().GetComponent<AudioSource> ();

		string status = Run ("click Music.MusicOFF");
		Assert.False (music.isPlaying);
		Assert.True (Shown (status, "MusicOff"));
		Assert.False (Shown (status, "MusicOn"));

		status = Run ("click Music.MusicON");
		Assert.True (music.isPlaying);
		Assert.True (Shown (status, "MusicOn"));
		Assert.False (Shown (status, "MusicOff"));

		// GameMusic toggles: one click stops the playing music and the next click starts it again.
		Run ("click Music.GameMusic");
		Assert.False (music.isPlaying);
		Run ("click Music.GameMusic");
		Assert.True (music.isPlaying);
	}

	[Fact]
	public void ACommandThatCantBeDonePrintsAnErrorAndTheProgramGoesOn () {

		Launch ();
		// A failing command returns an error status instead of throwing, and the final wait proves
		// the program still runs and reaches scene 0.
		Assert.StartsWith ("error: unknown command", Run ("jump"));
		Assert.StartsWith ("error: the scene has no button", Run ("click MainMenuUI.Fly"));
		Assert.StartsWith ("error: the scene has no button", Run ("click StageLevels.PlayLevel"));
		Assert.StartsWith ("scene 0 ", Run ("wait 7"));
	}
}
