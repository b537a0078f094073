/*
 * Drives the start-screen menus by switching panels on and off. Start reads the saved high score,
 * hides the stage panels and launches LoadingDelay, which after seven seconds hides Loading and
 * shows MainMenu. Each frame, Update lets Escape step back one panel, or open the muted quit panel
 * from the main menu. It also hides the lock overlays of levels that the saved unlock keys have
 * opened. The public methods are button handlers: they swap the same panels, play a click sound,
 * quit, load a scene, forward to the adtest ad calls or open external pages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour {

	public GameObject Loading;
	public GameObject MainMenu,StageMenu,Stage1Panel,Stage2Panel,Stage3Panel,QuitPanel;
	public AudioClip sound;
	/// <summary>
	/// Overlays that cover locked levels, which Update only ever hides. Levels 1, 11 and 21 have no
	/// overlay, so they are always open.
	/// </summary>
	public GameObject Level2Unlock, Level3Unlock, Level4Unlock, Level5Unlock,Level6Unlock,Level7Unlock,Level8Unlock,Level9Unlock,Level10Unlock;
	public GameObject Level12Unlock, Level13Unlock, Level14Unlock, Level15Unlock,Level16Unlock,Level17Unlock,Level18Unlock,Level19Unlock,Level20Unlock;
	public GameObject Level22Unlock, Level23Unlock, Level24Unlock, Level25Unlock,Level26Unlock,Level27Unlock,Level28Unlock,Level29Unlock,Level30Unlock;
	AudioSource source;
	AudioClip clip;
	public Text HighScore;

	/// <summary>
	/// Thin forwards to adtest, so ad calls can be wired to UI buttons.
	/// </summary>
	public void AdCOlReQ(){

		adtest.AdColonyIntitialize ();
	}

	public void AdCOlShow(){

		adtest.AdColonyShow ();
	}

	// Use this for initialization
	void Start () {
		
		// Started by name, so the string must match the LoadingDelay method exactly; after a
		// rename, MainMenu is never switched on here.
		StartCoroutine ("LoadingDelay");
	
		adtest.AdmobInterstitialRequest ();
		adtest.Unityinitialize ();

		// GetInt returns 0 for a missing key, so a first run shows 0.
		HighScore.text = PlayerPrefs.GetInt ("Hscore").ToString ();

		// MainMenu is not shown here; only LoadingDelay switches it on, after the delay.
		StageMenu.SetActive (false);
		Stage1Panel.SetActive (false);
		Stage2Panel.SetActive (false);
		Stage3Panel.SetActive (false);


		// Cached for the click sound; Play and Back look the component up again in their own
		// locals.
		source = GetComponent<AudioSource> ();


	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so with Time.timeScale at 0 this would never finish.
	/// NextLevels resets the scale to 1 before it loads scenes.
	/// </summary>
	IEnumerator LoadingDelay(){

		yield return new WaitForSeconds(7);

		adtest.UnityShow ();

		Loading.SetActive (false);
		MainMenu.SetActive (true);
	}
	
	void Update () {
		

		// The Escape checks are separate ifs, and their order makes one press step back only one
		// level: a block only shows a panel whose own check has already run. For example, from
		// StageMenu the second block shows MainMenu, but the first block, which opens the quit
		// panel, was already skipped this frame.
		if (Input.GetKeyDown (KeyCode.Escape) && MainMenu.activeSelf) {
			
			adtest.AdmobInterstitialShow ();

			QuitPanel.SetActive (true);

			// Mutes every sound through the global listener until Continue sets the volume back to
			// 1.
			AudioListener.volume=0f;
			
		}if(Input.GetKeyDown (KeyCode.Escape) && StageMenu.activeSelf){
			
			StageMenu.SetActive (false);
			MainMenu.SetActive (true);
			QuitPanel.SetActive(false);
			
		}if(Input.GetKeyDown (KeyCode.Escape) && Stage1Panel.activeSelf){
			
			Stage1Panel.SetActive (false);
			StageMenu.SetActive (true);
			QuitPanel.SetActive (false);
		}if(Input.GetKeyDown (KeyCode.Escape) && Stage2Panel.activeSelf){
			
			// Unlike the Stage1Panel block, the Stage2 and Stage3 blocks leave QuitPanel as it is.
			StageMenu.SetActive (true);
			Stage2Panel.SetActive (false);
		}if(Input.GetKeyDown (KeyCode.Escape) && Stage3Panel.activeSelf){
			
			StageMenu.SetActive (true);
			Stage3Panel.SetActive (false);

		}



		// Saved key "unlock" holds the highest open stage 1 level; overlays for level 2 up to that
		// value are hidden. Values below 2 hide none; 10 and above, after the stage is finished,
		// hide all.
		if (PlayerPrefs.GetInt ("unlock") == 2) {

				// Only SetActive(false) is ever called, so lowering a saved value never shows an
				// overlay again. For example, unlock 4 hides Level2 to Level4 and leaves Level5 to
				// Level10 as the scene set them.
				Level2Unlock.SetActive (false);
				
		}if( PlayerPrefs.GetInt("unlock") == 3){
				
				Level2Unlock.SetActive(false);
				Level3Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock") == 4){
				
				Level2Unlock.SetActive(false);
				Level3Unlock.SetActive(false);
				Level4Unlock.SetActive(false);
			}

			// Rerun every frame, so a newly saved value takes effect without reloading the menu.
			if( PlayerPrefs.GetInt("unlock") == 5){
				
				Level2Unlock.SetActive(false);
				Level3Unlock.SetActive(false);
				Level4Unlock.SetActive(false);
				Level5Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock") == 6){
				
				Level2Unlock.SetActive(false);
				Level3Unlock.SetActive(false);
				Level4Unlock.SetActive(false);
				Level5Unlock.SetActive(false);
				Level6Unlock.SetActive(false);
			}
			if( PlayerPrefs.GetInt("unlock") == 7){
				
				Level2Unlock.SetActive(false);
				Level3Unlock.SetActive(false);
				Level4Unlock.SetActive(false);
				Level5Unlock.SetActive(false);
				Level6Unlock.SetActive(false);
				Level7Unlock.SetActive(false);
			}
			
			if( PlayerPrefs.GetInt("unlock") == 8){
				
				Level2Unlock.SetActive(false);
				Level3Unlock.SetActive(false);
				Level4Unlock.SetActive(false);
				Level5Unlock.SetActive(false);
				Level6Unlock.SetActive(false);
				Level7Unlock.SetActive(false);
				Level8Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock") == 9){
				
				Level2Unlock.SetActive(false);
				Level3Unlock.SetActive(false);
				Level4Unlock.SetActive(false);
				Level5Unlock.SetActive(false);
				Level6Unlock.SetActive(false);
				Level7Unlock.SetActive(false);
				Level8Unlock.SetActive(false);
				Level9Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock") >= 10){
				
				Level2Unlock.SetActive(false);
				Level3Unlock.SetActive(false);
				Level4Unlock.SetActive(false);
				Level5Unlock.SetActive(false);
				Level6Unlock.SetActive(false);
				Level7Unlock.SetActive(false);
				Level8Unlock.SetActive(false);
				Level9Unlock.SetActive(false);
				Level10Unlock.SetActive(false);
			}

			// Same scheme for stage 2 with "unlock2", values 12 to 20 and above; level 11 never has
			// an overlay.
			if (PlayerPrefs.GetInt ("unlock2") == 12) {

				
				// Values under 12, including the default 0 for a missing key, match no block and
				// hide nothing.
				Level12Unlock.SetActive (false);
				
			}if( PlayerPrefs.GetInt("unlock2") == 13){
				
				Level12Unlock.SetActive(false);
				Level13Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock2") == 14){
				
				Level12Unlock.SetActive(false);
				Level13Unlock.SetActive(false);
				Level14Unlock.SetActive(false);
			}
			
			if( PlayerPrefs.GetInt("unlock2") == 15){
				
				Level12Unlock.SetActive(false);
				Level13Unlock.SetActive(false);
				Level14Unlock.SetActive(false);
				Level15Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock2") == 16){
				
				Level12Unlock.SetActive(false);
				Level13Unlock.SetActive(false);
				Level14Unlock.SetActive(false);
				Level15Unlock.SetActive(false);
				Level16Unlock.SetActive(false);
			}
			if( PlayerPrefs.GetInt("unlock2") == 17){
				
				Level12Unlock.SetActive(false);
				Level13Unlock.SetActive(false);
				Level14Unlock.SetActive(false);
				Level15Unlock.SetActive(false);
				Level16Unlock.SetActive(false);
				Level17Unlock.SetActive(false);
			}
			if( PlayerPrefs.GetInt("unlock2") == 18){
				
				Level12Unlock.SetActive(false);
				Level13Unlock.SetActive(false);
				Level14Unlock.SetActive(false);
				Level15Unlock.SetActive(false);
				Level16Unlock.SetActive(false);
				Level17Unlock.SetActive(false);
				Level18Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock2") == 19){
				
				Level12Unlock.SetActive(false);
				Level13Unlock.SetActive(false);
				Level14Unlock.SetActive(false);
				Level15Unlock.SetActive(false);
				Level16Unlock.SetActive(false);
				Level17Unlock.SetActive(false);
				Level18Unlock.SetActive(false);
				Level19Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock2") >= 20){
				
				Level12Unlock.SetActive(false);
				Level13Unlock.SetActive(false);
				Level14Unlock.SetActive(false);
				Level15Unlock.SetActive(false);
				Level16Unlock.SetActive(false);
				Level17Unlock.SetActive(false);
				Level18Unlock.SetActive(false);
				Level19Unlock.SetActive(false);
				Level20Unlock.SetActive(false);
			}




			// Same scheme for stage 3 with "unlock3", values 22 to 30 and above.
			if (PlayerPrefs.GetInt ("unlock3") == 22) {
				
				
				// Each key is read separately, so progress in one stage never hides overlays in
				// another.
				Level22Unlock.SetActive (false);
				
			}if( PlayerPrefs.GetInt("unlock3") == 23){
				
				Level22Unlock.SetActive(false);
				Level23Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock3") == 24){
				
				Level22Unlock.SetActive(false);
				Level23Unlock.SetActive(false);
				Level24Unlock.SetActive(false);
			}
			
			if( PlayerPrefs.GetInt("unlock3") == 25){
				
				Level22Unlock.SetActive(false);
				Level23Unlock.SetActive(false);
				Level24Unlock.SetActive(false);
				Level25Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock3") == 26){
				
				Level22Unlock.SetActive(false);
				Level23Unlock.SetActive(false);
				Level24Unlock.SetActive(false);
				Level25Unlock.SetActive(false);
				Level26Unlock.SetActive(false);
			}
			if( PlayerPrefs.GetInt("unlock3") == 27){
				
				Level22Unlock.SetActive(false);
				Level23Unlock.SetActive(false);
				Level24Unlock.SetActive(false);
				Level25Unlock.SetActive(false);
				Level26Unlock.SetActive(false);
				Level27Unlock.SetActive(false);
			}
			if( PlayerPrefs.GetInt("unlock3") == 28){
				
				Level22Unlock.SetActive(false);
				Level23Unlock.SetActive(false);
				Level24Unlock.SetActive(false);
				Level25Unlock.SetActive(false);
				Level26Unlock.SetActive(false);
				Level27Unlock.SetActive(false);
				Level28Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock3") == 29){
				
				Level22Unlock.SetActive(false);
				Level23Unlock.SetActive(false);
				Level24Unlock.SetActive(false);
				Level25Unlock.SetActive(false);
				Level26Unlock.SetActive(false);
				Level27Unlock.SetActive(false);
				Level28Unlock.SetActive(false);
				Level29Unlock.SetActive(false);
			}if( PlayerPrefs.GetInt("unlock3") >= 30){
				
				Level22Unlock.SetActive(false);
				Level23Unlock.SetActive(false);
				Level24Unlock.SetActive(false);
				Level25Unlock.SetActive(false);
				Level26Unlock.SetActive(false);
				Level27Unlock.SetActive(false);
				Level28Unlock.SetActive(false);
				Level29Unlock.SetActive(false);
				Level30Unlock.SetActive(false);
			}




	}
	
	/// <summary>
	/// Application.Quit ends a player build; in the editor it does nothing.
	/// </summary>
	public void Quit(){
	
		Application.Quit();

	}

	public void Continue(){

		// Sets the volume to a fixed 1 rather than to an earlier value, which undoes the mute
		// applied when the quit panel opened.
		AudioListener.volume=1f;

		QuitPanel.SetActive (false);

	}
	
	public void Play(){



		// The click clip plays as a one-shot, so it overlaps anything the source is already
		// playing. StageMenu then replaces MainMenu, and an interstitial is shown.
		AudioSource source = GetComponent<AudioSource>();

		source.PlayOneShot (sound);

		MainMenu.SetActive (false);
		StageMenu.SetActive (true);

		adtest.AdmobInterstitialShow ();
		
	}
	
	public void Stages(){
	
		// Loads the scene at build index 1, the same scene NextLevels.Levels loads.
		Application.LoadLevel (1);
	
	}
	
	public void Back(){
	
		// Same as Play but without the ad: clicks, shows MainMenu and hides StageMenu.
		AudioSource source = GetComponent<AudioSource>();

		source.PlayOneShot (sound);

		MainMenu.SetActive (true);
		
		StageMenu.SetActive (false);
			
	}


	/// <summary>
	/// Button versions of the Escape handling for the three level panels.
	/// </summary>
	public void LevelBack1(){
		
		Stage1Panel.SetActive (false);
		StageMenu.SetActive (true);
		
	}

	public void LevelBack2(){
		
		Stage2Panel.SetActive (false);
		StageMenu.SetActive (true);
		
	}

	public void LevelBack3(){
		
		Stage3Panel.SetActive (false);
		StageMenu.SetActive (true);
		
	}

	/// <summary>
	/// Stage1Levels, Stage2Levels and Stage3Levels each replace StageMenu with one level panel;
	/// LevelBack1 to LevelBack3 and Escape undo that.
	/// </summary>
	public void Stage1Levels(){
	
		StageMenu.SetActive (false);
		Stage1Panel.SetActive (true);

	}

	public void Stage2Levels(){
		
		StageMenu.SetActive (false);
		Stage2Panel.SetActive (true);
		
	}

	public void Stage3Levels(){
		
		StageMenu.SetActive (false);
		Stage3Panel.SetActive (true);

	}
	
	public void MoreGames(){
		
		// Each link handler passes a fixed address to Application.OpenURL, which leaves the app
		// for the browser or store.
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
		
	}

	public void Facebook(){

		Application.OpenURL ("https://web.facebook.com/Example-Studio-0000000000000000");

	}
	public void RateUs(){
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.fastcar");
		
	}
}
