/*
 * Reacts to the player's contacts. Hitting an object tagged Traffic shows image, mutes
 * CarController2's shared audio source and sets CarController2.isCollide to freeze the jeep. It
 * also saves a higher score under "Hscore" and sets CameraShake.isShake. Passing a trigger tagged
 * ScoreTraffic adds 10 to the static CountScore and shows it in Score. This script only ever adds
 * to CountScore, and CarController2 compares it with HighScore.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CollisionRules : MonoBehaviour
{
    public GameObject image;
    public static GameObject LevelFailed;

    private Animator animText;
    public Text Score;
    public static int CountScore = 0;

	public static bool cam = false;

    private bool isTrig;


    // Shake 
    public Transform camTransform;

    public float shakeDuration = 0f;
    private Vector3 originalPos;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;
    private float count = 3;



    private void Awake()
    {
        // Falls back to this object's own Transform so that OnEnable has a transform to read.
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    private void Shake()
    {
        while (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            shakeDuration -= Time.deltaTime;
        }
        shakeDuration = 0f;
        camTransform.localPosition = originalPos;
    }
    void Start()
    {
        GameObject broken = GameObject.FindGameObjectWithTag("Broken");



    }

    void Update()
    {


    }

    IEnumerator Delay()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Traffic")
        {
			cam = true;

            image.SetActive(true);
			CarController2.source.mute=true;

            CarController2.isCollide = true;

            // Same rule as CarController2's HighScoreCalc: only a strictly higher score is saved.
            if (CountScore > CarController2.HighScore)
            {
                CarController2.HighScore = CountScore;
                PlayerPrefs.SetInt("Hscore", CarController2.HighScore);

            }
            
            CameraShake.isShake = true;


        }

    }    

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("ScoreTraffic"))
        {
            // Stopping a coroutine by name has no effect when no AniReset is running.
            StopCoroutine("AniReset");
            isTrig = true;

            CountScore += 10;

            Score.text = CountScore.ToString();
        }
    }

  
    void anim()
    {

        
    }

	IEnumerator AniReset(){

		yield return new WaitForSeconds(0.6f);

		anim();


	}
}
