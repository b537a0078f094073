/*
 * Publishes this object's z position in the static CarPos on every physics step. When CarPos is
 * behind the jeep, TrafficGen spawns the Traffic2 prefab 20 units ahead of the jeep.
 */
using UnityEngine;

public class FirstCarTraffic1 : MonoBehaviour {

	public static float CarPos;
	public static GameObject Traffic1,FirstObj;
	float firstPos,secPos;
	static GameObject recieved;


	void FixedUpdate () {

		CarPos = transform.position.z;

	}
	
	void TrafficGen(){
	
		if (CarPos < CarController2.JeepPos) {
			firstPos = CarController2.JeepPos + 20f;
			Traffic1 = Instantiate (Resources.Load ("prefabs/Traffic2") as GameObject, new Vector3 (-358,10.31798f, firstPos), Quaternion.identity) as GameObject;

		}
	
	}
	}
