using UnityEngine;
using UnityEngine.UI;

public class EscapeKey : MonoBehaviour {

	public GameObject QuitPanel,StageMenu,MainMenu;

	// Use this for initialization
	void Start () {

		QuitPanel.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {

		// Escape opens the quit panel and mutes all audio, or, while a stage menu is shown, goes
		// back to the main menu; Continue restores volume to 1.
		if (Input.GetKeyDown (KeyCode.Escape) && (StageMenu == null || !StageMenu.activeInHierarchy)) {

			QuitPanel.SetActive(true);

			AudioListener.volume=0f;

		} else if( Input.GetKeyDown (KeyCode.Escape) && StageMenu.activeInHierarchy ){
						
			StageMenu.SetActive (false);
			MainMenu.SetActive (true);
			QuitPanel.SetActive(false);

		}
	}

	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	public void Quit(){
		
		Application.Quit();
		
	}
	
	public void Continue(){
		
		AudioListener.volume=1f;
		
		QuitPanel.SetActive (false);
		
	}
}
