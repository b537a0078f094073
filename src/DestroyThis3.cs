/*
 * Plays this object's AudioSource when an object tagged Player collides with it. Each physics step
 * it also deactivates itself once its z falls below CarController2.JeepPos.
 */
using UnityEngine;

public class DestroyThis3 : MonoBehaviour {

	float pos;
	public GameObject car3;
	AudioSource source;
	AudioClip sound;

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
	
		if (pos < (CarController2.JeepPos) ) {
			this.gameObject.SetActive (false);
			}
	}
}
