/*
 * Works like the other DestroyThis scripts, but falling behind the jeep also swaps traffic sets.
 * AreaManager.Traffic2 is moved 700 units ahead of JeepPos at a fixed x and y and activated with
 * its first nine children. AreaManager.Traffic is then deactivated and the static Traffic2Active
 * flag is set.
 */
using UnityEngine;

public class DestroyThis11 : MonoBehaviour {

	
	private float pos;
	public GameObject car11;
	public GameObject Traffic2;
	public static bool Traffic2Active = false;
	private AudioSource source;
	private AudioClip sound;

	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject car6;
	public GameObject car7;
	public GameObject carLast;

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
            AreaManager.Traffic2.transform.position = new Vector3(-358f, 10.31798f, CarController2.JeepPos + 700);
            AreaManager.Traffic2.SetActive(true);

            // GetChild throws if Traffic2 has fewer than nine children.
            for (int i = 0; i < 9; i++)
            {
                AreaManager.Traffic2.transform.GetChild(i).gameObject.SetActive(true);
            }

            // Traffic1 disable
            AreaManager.Traffic.SetActive(false);

            // Setting the Traffic2 Bool variable
            Traffic2Active = true;

                // Destroy1 Object
                gameObject.SetActive(false);
        }
	}

}
