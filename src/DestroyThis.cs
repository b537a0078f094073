/*
 * Deactivates this traffic car in the first physics step in which its z falls below
 * CarController2.JeepPos. It plays this object's AudioSource when the Player-tagged object
 * collides with it.
 */
using UnityEngine;

public class DestroyThis : MonoBehaviour {
		
    private float pos;
    public GameObject car1;
	private AudioSource source;
	private AudioClip sound;

	void Start () {
		source = GetComponent<AudioSource> ();

	}
    void OnCollisionEnter(Collision col)
    {
			   Debug.Log("Collide");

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
