/*
 * Deactivates this object once its z falls below the jeep's JeepPos, checked per physics step. A
 * collision with the Player-tagged object plays its sound.
 */
using UnityEngine;

public class DestroyThis18 : MonoBehaviour {

	
	private float pos;
	public GameObject car18;
	private AudioSource source;
	private AudioClip sound;

	void Start () {
		source = GetComponent<AudioSource> ();

	}
	void OnCollisionEnter(Collision col)
	{

		if (col.gameObject.tag == "Player")
		{
			source.Play();

		}

	}

	void FixedUpdate()
	{
		pos = transform.position.z;
		Destroy1();

	}

	void Destroy1()
	{
		if (pos < CarController2.JeepPos)
		{
                gameObject.SetActive(false);

		}

	}

}
