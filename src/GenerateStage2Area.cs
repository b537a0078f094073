/*
 * When the object named jeep enters, spawns a Stage2 prefab 1280 units past AreaManager.currObject
 * on z. The new prefab becomes the current segment, and the previous one is destroyed 25 seconds
 * later.
 */
using UnityEngine;

public class GenerateStage2Area : MonoBehaviour {

	public static GameObject prevObject;
	internal static GameObject nextObject;

	void OnTriggerEnter(Collider col){
		
		prevObject = AreaManager.currObject;
		
		if (col.gameObject.name == "jeep") {
			
			float nextObj = AreaManager.currObject.transform.position.z;
			
			nextObject = Instantiate (Resources.Load("prefabs/Stage2") as GameObject,
			                          new Vector3(0,0,nextObj+1280), Quaternion.identity) as GameObject;

			AreaManager.currObject = nextObject;


			Destroy (prevObject , 25f);
			
		}
	}
}
