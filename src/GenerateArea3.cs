/*
 * When an object named Stockcar enters, spawns the Area2 prefab 1280 units past
 * GenerateArea2.secNextObject on z. It records the new object as AreaManager.Area3, sets count to
 * 1 and destroys the previous Area3.
 */
using UnityEngine;

public class GenerateArea3 : MonoBehaviour {

	internal GameObject prevObject3;
	public static GameObject nextObject3, thirdNextObject;
	internal GameObject destroy;
	public static int count = 0;

	void OnTriggerEnter(Collider col){

		prevObject3 = AreaManager.Area2a;
		// Read before Area3 is overwritten below, so the old segment is the one destroyed; this
		// read happens on every entry, not only for Stockcar.
		destroy = AreaManager.Area3;

		if (col.gameObject.name == "Stockcar") {

			float pos = GenerateArea2.secNextObject.transform.position.z;

			thirdNextObject = Instantiate (Resources.Load ("prefabs/Area2") as GameObject,
			                             new Vector3(0f,0f,pos+1280), Quaternion.identity) as GameObject;
			AreaManager.Area3 = thirdNextObject;
			count = 1;
			Destroy (destroy);
			
		}

	}
}
