/*
 * Switches background music on this object's AudioSource on and off. GameMusic flips between
 * playing and stopped, while MusicON and MusicOFF also show the matching one of the two indicator
 * objects.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public GameObject MusicOn, MusicOff;

	AudioSource source;
	AudioClip clip;




	// Use this for initialization
	void Start () {

		source = GetComponent<AudioSource>();

		// Shows MusicOn whether or not the source is actually playing.
		MusicOn.SetActive (true);
		MusicOff.SetActive (false);
	}

	public void GameMusic(){
		
		if (source.isPlaying) {
			
			source.Stop ();
			
		} else {
			
			source.Play ();
			
		}
	}

	
	public void MusicON(){

		MusicOn.SetActive (true);
		MusicOff.SetActive (false);

		source.Play ();

	
	}
	
	public void MusicOFF(){
		
		

		MusicOn.SetActive (false);
		MusicOff.SetActive (true);

		source.Stop ();
	}
}
