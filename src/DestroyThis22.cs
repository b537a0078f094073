/*
 * Works like the other roadside cars, except that falling behind CarController2.JeepPos also
 * respawns the traffic group. AreaManager.Traffic is moved 700 units ahead of the jeep and
 * switched on together with its children, AreaManager.Traffic2 is switched off, and the static
 * Traffic1Active flag is raised.
 */
using UnityEngine;

public class DestroyThis22 : MonoBehaviour {

	float pos;
	public GameObject car22;
	public GameObject Traffic;
	AudioSource source;
	AudioClip sound;
	public static bool Traffic1Active = false;

	public GameObject car1,car2,car3,car4,car5,car6,car7,car8,carLast;

	// Use this for initialization
	void Start () {

		source = GetComponent <AudioSource>();
	}

	void OnCollisionEnter(Collision col){

		if (col.gameObject.tag == "Player") {

			source.Play();
		}
	}

	void FixedUpdate () {

		pos = transform.position.z;

		Destroy1 ();

	}

	void Destroy1(){

		if (pos < CarController2.JeepPos) {

			AreaManager.Traffic.transform.position = new Vector3(-358f , 10.31798f , CarController2.JeepPos +  700f);
			AreaManager.Traffic.SetActive (true);

			// Turns on Traffic's first nine children by index, so the group needs at least nine
			// children.
			for(int i = 0; i< 9;i++){
			
				AreaManager.Traffic.transform.GetChild(i).gameObject.SetActive (true);

			}
			Traffic1Active = true;
			AreaManager.Traffic2.SetActive(false);
			this.gameObject.SetActive (false);
		}
	}
}
