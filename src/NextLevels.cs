/*
 * Button handlers for moving on a level: each restores Time.timeScale to 1, advances
 * StageLevels.count and loads scene 1, 2 or 3.
 */
using UnityEngine;

public class NextLevels : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	public void Levels(){
	
		// Time.timeScale is global and survives scene loads, so a paused game would stay frozen
		// without this reset.
		Time.timeScale = 1f;
		StageLevels.count++;
		Application.LoadLevel (1);
	
	}

	public void Levels2(){
		
		Time.timeScale = 1f;
		StageLevels.count++;
		Application.LoadLevel (2);
		
	}
	public void Levels3(){
		
		Time.timeScale = 1f;
		StageLevels.count++;
		Application.LoadLevel (3);
		
	}
}
