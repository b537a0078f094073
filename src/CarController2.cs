/*
 * Moves the player's jeep each physics step until a traffic collision is flagged. FixedUpdate
 * publishes the position through static fields and checks the level's finish distance. It then
 * applies tilt steering, clamps x to the road and pushes the jeep one unit forward, before running
 * whichever of accelerate, coast or brake the UI buttons last selected. The button handlers mostly
 * just set the isRacing, noRacing and brakeValue flags that FixedUpdate reads. Each movement step
 * measures the z distance moved and shows it as a speed readout. CollisionRules sets isCollide and
 * mutes the shared audio source, and other scripts read the static position.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarController2 : MonoBehaviour {

	/// <summary>
	/// Set to true by CollisionRules on hitting traffic; this class never clears it, and while it
	/// is true FixedUpdate skips movement, level checks and sound changes.
	/// </summary>
	static public bool isCollide=false;

    private float counter;

    private Slider Bar;

    private float brakeSpeed = 17f;

    /// <summary>
    /// Scales every forward step in Race, noRace and brake: at 0.5, a moveSpeed of 200 moves the
    /// jeep 100 units per second.
    /// </summary>
    private float filter=0.5f;

    // HighScore
	static public Vector3 Jeep;
    /// <summary>
    /// Lateral x position, written every step even after a collision.
    /// </summary>
    static public float JeepDist;
    /// <summary>
    /// Forward z distance, updated only while not collided; Levels compares it with the finish
    /// distance, and the DestroyThis scripts hide traffic whose z falls below it.
    /// </summary>
    static public float JeepPos;

    /// <summary>
    /// TiltControl copies the raw sideways tilt into its z component each step.
    /// </summary>
    static public Vector3 steering=Vector3.zero;

    // UI
    public Text CountText;
     /// <summary>
     /// Read once from TrafficRules.Traf when the component is created, so later changes to that
     /// value are not seen here.
     /// </summary>
     float trafpos = TrafficRules.Traf;

    public Transform centre;
    /// <summary>
    /// Button state read by FixedUpdate: isRacing while the race button is held, noRacing from
    /// release until a brake press, and brakeValue from the first brake press on.
    /// </summary>
    private bool isRacing;
    private bool noRacing;
    private bool brakeValue;
    private float i;
    private float j;
    private float brakePos;

     /// <summary>
     /// Sideways multiplier applied to the tilt vector in TiltControl.
     /// </summary>
     private float speed = 200.0f;

    /// <summary>
    /// Current forward speed before filter: Race raises it by 1 per call up to maxSpeed, and noRace
    /// and brake lower it by 0.5 and 4 only while it is above maxReverse.
    /// </summary>
    private float moveSpeed = 5f;
    private float maxSpeed = 400f;
    private float reverse = 14f;
    /// <summary>
    /// Floor for coasting and braking: neither lowers moveSpeed once it is 12 or less.
    /// </summary>
    private float maxReverse = 12f;
    private float maxBrake = 1f;


    /// <summary>
    /// Whole units moved in the last step plus a small offset; CountSpeed shows it times 20.
    /// </summary>
    private int count;
    /// <summary>
    /// Tilt vector from the last TiltControl call, already scaled by deltaTime.
    /// </summary>
    public static Vector3 dir;

    // sound variables

     public AudioClip raceSound;
	/// <summary>
	/// Static so CollisionRules can mute it; it is only valid after Start has run.
	/// </summary>
	public static AudioSource source;

	/// <summary>
	/// Start reads the saved "Hscore" into it, keeping this default of 100 when none is saved. A run
	/// must score more than this to replace it.
	/// </summary>
	static public int HighScore=100;

    public GameObject LevelCompleted;
    private float vol;
    private RaycastHit hit;
    private bool isLevelcompleted;

    void Start()
    {
        counter = 0;

        // The best saved by an earlier session is kept; the default is saved when there is none.
        HighScore = PlayerPrefs.GetInt("Hscore", HighScore);
        PlayerPrefs.SetInt("Hscore", HighScore);

        // Must be set before the first FixedUpdate, which changes its pitch every step.
        source = GetComponent<AudioSource>();
      
		vol = source.pitch;
        vol = moveSpeed / 2.5f * Time.deltaTime;
        // Pitch starts low at 0.1 and rises while the race button is held.
        source.pitch = 0.1f;
    }

    void FixedUpdate()
    {
		Jeep = transform.position;
		JeepDist = transform.position.x;

		// After a traffic collision the jeep is frozen in place; only Jeep and JeepDist keep
		// updating.
		if (!isCollide) {

			JeepPos = transform.position.z;
			Debug.Log ("jeep pos" + JeepPos);

			Levels ();
			RaceSound ();
			TiltControl ();

			// Scene index 1 gets Clamp2's wider road limits (-410 to -291), while every other
			// scene uses Clamp (-388 to -316).
			if (Application.loadedLevel == 1) {
				Clamp2 ();
			} else {
				Clamp ();
			}

			// Runs every step before the button-driven movement, so the jeep always advances one
			// unit even with no button held.
			NormalSpeed (); 			

			// Accelerating wins over coasting, which wins over braking, so brake only runs after
			// OnBrakePress has cleared noRacing.
			if (isRacing == true) {
				Race ();
				// Sound Increase
				source.pitch = source.pitch + (0.1f * Time.deltaTime);

				// Pitch climbs 0.1 per second; past 1.9 it drops back to 1.0, so a long run cycles
				// between 1.0 and 1.9.
				if (source.pitch > 1.9f) {
					source.pitch = 1.0f;
				}
            } else if (isRacing == false && noRacing == true) {
				noRace ();
				// Sound Decrease
				source.pitch = source.pitch - (0.3f * Time.deltaTime);
				// Coasting lowers pitch by 0.3 per second; instead of going negative it resets to
				// 0.1.
				if (source.pitch < 0.0f) {
					source.pitch = 0.1f;
				}
            } else if (brakeValue == true && noRacing == false)
            {
				brake ();
            }
        } // IsCollide
    }

    void Score()
    {
       
    }

    private void RaceSound()
    {

    }

    void HighScoreCalc()
    {
        // Only a strictly higher CountScore replaces and saves the best, so a tie keeps the stored
        // value.
        if (CollisionRules.CountScore > HighScore)
        {
            HighScore = CollisionRules.CountScore;
            PlayerPrefs.SetInt("Hscore", HighScore);
        }
    }

    private void SetValues(float min, float max)
    {
        
    }
   
    /// <summary>
    /// Level n (StageLevels.count) finishes at z = 8000 + 500·(n−1) for levels 1–15, and at 20000 +
    /// 500·(n−16) for levels 16–30. Example: level 3 finishes at 9000 and saves 4. Finishing pauses
    /// time, mutes the sound and shows LevelCompleted. It then stores n+1 under "unlock" for levels
    /// 1–10, "unlock2" for 11–20 and "unlock3" for 21–30. Any other count does nothing.
    /// </summary>
    void Levels()
    {
        

		// ********************LEVEL 1 *****************
        if (StageLevels.count == 1)
        {
			SetValues (0.0f, 8000.0f);

			if (CarController2.JeepPos >= 8000) {

				// FixedUpdate is not called while timeScale is 0, so the finish check does not
				// repeat after this.
				Time.timeScale = 0f;
				source.mute = true;

				LevelCompleted.SetActive (true);
				isLevelcompleted = true;

				// Written unconditionally, replacing whatever value is stored under this key.
				PlayerPrefs.SetInt ("unlock", 2);
			}
        }       

        // *********** LEVEL 2 ****************
        else if (StageLevels.count == 2)
        {

			SetValues (0.0f, 8500.0f);

			if (CarController2.JeepPos >= 8500) {
				source.mute = true;
				Time.timeScale = 0f;

                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

				PlayerPrefs.SetInt ("unlock", 3);
            }
        }

        // **************** LEVEL 3***********************
        else if (StageLevels.count == 3)
        {
			SetValues (0.0f, 9000.0f);

			if (CarController2.JeepPos >= 9000) {
				source.mute = true;
				Time.timeScale = 0f;
             
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;
              

                PlayerPrefs.SetInt("unlock", 4);
            }
        }

        // *************LEVEL 4 *************************
        else if (StageLevels.count == 4)
        {
			SetValues (0.0f, 9500.0f);

			if (CarController2.JeepPos >= 9500) {
				source.mute = true;
				Time.timeScale = 0f;
             
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock", 5);
            }
        }

        // ***********LEVEL 5 *********************
        else if (StageLevels.count == 5)
        {
			SetValues (0.0f, 10000.0f);

			if (CarController2.JeepPos >= 10000) {
				source.mute = true;
				Time.timeScale = 0f;
            
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

				PlayerPrefs.SetInt ("unlock", 6);
            }
        }

        // ******************** LEVEL 6 **************
        else if (StageLevels.count == 6)
        {
			SetValues (0.0f, 10500.0f);

			if (CarController2.JeepPos >= 10500) {
				source.mute = true;
				Time.timeScale = 0f;
              
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

				PlayerPrefs.SetInt ("unlock", 7);
            }
        }
        
        // **************** LEVEL 7 ********************
        else if (StageLevels.count == 7)
        {
			SetValues (0.0f, 11000.0f);

			if (CarController2.JeepPos >= 11000) {
				source.mute = true;
				Time.timeScale = 0f;
             
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

				PlayerPrefs.SetInt ("unlock", 8);
            }
        }

        // ******************* LEVEL 8 ********************
        else if (StageLevels.count == 8)
        {
			SetValues (0.0f, 11500.0f);

			if (CarController2.JeepPos >= 11500) {
				source.mute = true;
				Time.timeScale = 0f;
              
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

				PlayerPrefs.SetInt ("unlock", 9);
            }
        }

        // ******************* LEVEL 9*****************
        else if (StageLevels.count == 9)
        {
			SetValues (0.0f, 12000.0f);

			if (CarController2.JeepPos >= 12000) {
				source.mute = true;
				Time.timeScale = 0f;
             
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

				PlayerPrefs.SetInt ("unlock", 10);
            }
        }

        // ***************** LEVEL 10 ********************
        else if (StageLevels.count == 10)
        {
			SetValues (0.0f, 12500.0f);

			if (CarController2.JeepPos >= 12500) {
				source.mute = true;
				Time.timeScale = 0f;
          
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock", 11);
            }
        }


        // ****************LEVEL 11 ************************
        else if (StageLevels.count == 11)
        {
			SetValues (0.0f, 13000.0f);

			if (CarController2.JeepPos >= 13000) {
				source.mute = true;
				Time.timeScale = 0f;
             
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

				// From level 11 the progress key changes to "unlock2".
				PlayerPrefs.SetInt ("unlock2", 12);
            }
        }

        // ******************LEVEL 12**********************
        else if (StageLevels.count == 12)
        {
			SetValues (0.0f, 13500.0f);

			if (CarController2.JeepPos >= 13500) {
				source.mute = true;
				Time.timeScale = 0f;
               
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock2", 13);
            }
        }

        // ************************  LEVEL 13 ***************
        else if (StageLevels.count == 13)
        {
			SetValues (0.0f, 14000.0f);

			if (CarController2.JeepPos >= 14000) {
				source.mute = true;
				Time.timeScale = 0f;
              
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock2", 14);
            }
        }

        // ***************** LEVEL 14 ******************
        else if (StageLevels.count == 14)
        {
			SetValues (0.0f, 14500.0f);

			if (CarController2.JeepPos >= 14500) {
				source.mute = true;
				Time.timeScale = 0f;
            
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock2", 15);
            }
        }

        // ******************** LEVEL 15 ***************
        else if (StageLevels.count == 15)
        {
			SetValues (0.0f, 15000.0f);

			if (CarController2.JeepPos >= 15000) {
				source.mute = true;
				Time.timeScale = 0f;
              
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock2", 16);
            }
        }

       
       // ** ******************** LEVEL 16 ***************************
        else if (StageLevels.count == 16)
        {
			// The finish distance jumps here from 15000 to 20000, then grows by 500 per level
			// again.
			SetValues (0.0f, 20000.0f);

			if (CarController2.JeepPos >= 20000) {
				source.mute = true;
				Time.timeScale = 0f;
           
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock2", 17);
            }
        }

        // ********************** LEVEL 17 ***********************
        else if (StageLevels.count == 17)
        {
			SetValues (0.0f, 20500.0f);

			if (CarController2.JeepPos >= 20500) {
				source.mute = true;
				Time.timeScale = 0f;
               
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock2", 18);
            }
        }

        // ********************* LEVEL 18 ***************************
        else if (StageLevels.count == 18)
        {
			SetValues (0.0f, 21000.0f);

			if (CarController2.JeepPos >= 21000) {
				source.mute = true;
				Time.timeScale = 0f;
             
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock2", 19);
            }
        }
        
        // ***************** LEVEL 19 *************************
        else if (StageLevels.count == 19)
        {
			SetValues (0.0f, 21500.0f);

			if (CarController2.JeepPos >= 21500) {
				source.mute = true;
				Time.timeScale = 0f;
               
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock2", 20);
            }
        }

        // **************** LEVEL 20 *********************
        else if (StageLevels.count == 20)
        {
			SetValues (0.0f, 22000.0f);

			if (CarController2.JeepPos >= 22000) {
				source.mute = true;
				Time.timeScale = 0f;
            

                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock2", 21);
            }
        }

        // ************* LEVEL 21 *******************
        else if (StageLevels.count == 21)
        {
			SetValues (0.0f, 22500.0f);

			if (CarController2.JeepPos >= 22500) {
				source.mute = true;
				Time.timeScale = 0f;
               
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                // From level 21 the progress key changes to "unlock3".
                PlayerPrefs.SetInt("unlock3", 22);
            }
        }

        // **************** LEVEL 22 ***************
        else if (StageLevels.count == 22)
        {
			SetValues (0.0f, 23000.0f);

			if (CarController2.JeepPos >= 23000) {
				source.mute = true;
				Time.timeScale = 0f;

                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock3", 23);
            }
        }


        // **************** LEVEL 23 ****************
        else if (StageLevels.count == 23)
        {
			SetValues (0.0f, 23500.0f);

			if (CarController2.JeepPos >= 23500) {
				source.mute = true;
				Time.timeScale = 0f;

                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock3", 24);
            }
        }
       
        // ************* LEVEL 24 *****************
        else if (StageLevels.count == 24)
        {
			SetValues (0.0f, 24000.0f);

			if (CarController2.JeepPos >= 24000) {
				source.mute = true;
				Time.timeScale = 0f;
             
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock3", 25);
            }
        }

        // ********************** LEVEL 25 **************
        else if (StageLevels.count == 25)
        {
			SetValues (0.0f, 24500.0f);

			if (CarController2.JeepPos >= 24500) {
				source.mute = true;
				Time.timeScale = 0f;
             
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock3", 26);
            }
        }

        // ***************** LEVEL 26 ******************
        else if (StageLevels.count == 26)
        {
			SetValues (0.0f, 25000.0f);

			if (CarController2.JeepPos >= 25000) {
				source.mute = true;
				Time.timeScale = 0f;
              
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock3", 27);
            }
        }

        // ************* LEVEL 27 ********************
        else if (StageLevels.count == 27)
        {
			SetValues (0.0f, 25500.0f);

			if (CarController2.JeepPos >= 25500) {
				source.mute = true;
				Time.timeScale = 0f;
              
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock3", 28);
            }
        }

        // ******************* LEVEL 28 **********************
        else if (StageLevels.count == 28)
        {
			SetValues (0.0f, 26000.0f);

			if (CarController2.JeepPos >= 26000) {
				source.mute = true;
				Time.timeScale = 0f;
                
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock3", 29);
            }
        }

        // ******************** LEVEL 29 ***************
        else if (StageLevels.count == 29)
        {
			SetValues (0.0f, 26500.0f);

			if (CarController2.JeepPos >= 26500) {
				source.mute = true;
				Time.timeScale = 0f;
              
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock3", 30);
            }
        }

        // ************** LEVEL 30 ***************
        else if (StageLevels.count == 30)
        {
			SetValues (0.0f, 27000.0f);

			if (CarController2.JeepPos >= 27000) {
				source.mute = true;
				Time.timeScale = 0f;
             
                LevelCompleted.SetActive(true);
                isLevelcompleted = true;

                PlayerPrefs.SetInt("unlock3", 31);
            }
        }


        // The flag is cleared straight after use so the high score and the advert call run once for
        // each completion seen by this check.
        if (isLevelcompleted == true)
        {
            isLevelcompleted = false;
            HighScoreCalc();
            adtest.UnityShow();
        }
    }

    void CountSpeed(int count)
    {
        // Example: a count of 5 shows " 100 Kmh".
        CountText.text = " " + (count * 20) + " Kmh";

    }

    public void NormalSpeed()
    {
        // Translate moves along the jeep's local forward, so the z change equals 1 only when the
        // jeep faces straight along world z.
        float z = transform.position.z;
		transform.Translate (Vector3.forward * 1);
        float zend = transform.position.z;

        float zResult = zend - z;

		// The cast truncates toward zero, so a step of 0.99 counts as 0.
		count = (int)zResult;
        CountSpeed(count);

    }

    public void Clamp()
    {
        float posX;

        float posY;

        float posZ;

        posX = transform.position.x;
        posY = transform.position.y;
        posZ = transform.position.z;

        float xMin = -388f;
        float xMax = -316f;   //top of roadblock

        // Only x is limited; y and z pass through unchanged.
        transform.position = new Vector3(Mathf.Clamp(posX, xMin, xMax), posY, posZ);
    }



    public void Clamp2()
    {
        float posX;

        float posY;

        float posZ;

        posX = transform.position.x;
        posY = transform.position.y;
        posZ = transform.position.z;

        float xMin = -410f;
        float xMax = -291f;   //top of roadblock

        transform.position = new Vector3(Mathf.Clamp(posX, xMin, xMax), posY, posZ);
    }

    //********************* Autonum jeep forward *****************

    public void Race()
    {
        
        // Example: at moveSpeed 250 with a 0.02 s step and filter 0.5, the jeep moves 2.5 units,
        // which truncates to 2 and gives count 4 and 80 Kmh.
        if (isRacing == true)
        {

            if (moveSpeed < maxSpeed)
            {
                moveSpeed += 1;


                double z1 = transform.position.z;

				transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime * filter);

                double z1end = transform.position.z;

                double z1Result = z1end - z1;
				count = (int)z1Result + 2;

				CountSpeed(count);

 
            }

            else if (moveSpeed >= maxSpeed)
            {
                moveSpeed = maxSpeed;

                double z1 = transform.position.z;

				transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime * filter);

                double z1end = transform.position.z;
                double z1Result = z1end - z1;

                // At top speed the offset added to the measured step is 1 instead of 2.
                count = (int)z1Result + 1;
                CountSpeed(count);
              

            }

        }

    }

    public void OnButtonPress()
    {
        isRacing = true;
        // Also runs one Race step at once, so a press moves the jeep before the next FixedUpdate.
        Race();

    }

    public void OnButtonRelease()
    {
        isRacing = false;
        // noRacing stays true until OnBrakePress, so after a release the jeep keeps coasting down
        // to maxReverse.
        noRacing = true;
        i = 0.2f;
      
    }

    public void noRace()
    {
        // Speed falls 0.5 per call, so from 400 it takes 776 calls to reach 12, about 15.5 s at a
        // 0.02 s step.
        if ((isRacing == false && noRacing == true) && moveSpeed > maxReverse)
		{
            moveSpeed -= 0.5f;
            i = i + 0.3f;

            

            double z1 = transform.position.z;
		
			transform.Translate (Vector3.forward * moveSpeed * (Time.deltaTime * filter));

            double z1end = transform.position.z;

            double z1Result = z1end - z1;
			count = (int)z1Result + 2;
            CountSpeed(count);
        }


    }

    public void OnBrakePress()
    {
        brakeValue = true;
        // Clearing noRacing removes coasting from FixedUpdate's chain so brake runs each step; a
        // later release sets it again and switches back to coasting.
        noRacing = false;
        brake();
 
        j = 1;

    }

    public void brake()
    {
        if (brakeValue == true && noRacing == false)
        {
            // Speed falls 4 per call, so from 400 it takes 97 calls to reach 12; after that only
            // NormalSpeed's one-unit step still moves the jeep.
            if (moveSpeed > maxReverse)
            {
                moveSpeed -= 4;

                double z1 = transform.position.z;
				transform.Translate (Vector3.forward * moveSpeed * (Time.deltaTime * filter));

                double z1end = transform.position.z;
                double z1Result = z1end - z1;

				count = (int)z1Result + 2;

                CountSpeed(count);

            }

        }

    }

    private void TiltControl()
    {

        dir = Vector3.zero;
        dir.x = Input.acceleration.x;

        steering.z = dir.x;

        // With only x set, sqrMagnitude above 0.5 means a tilt beyond about 0.707, which
        // normalising raises to full strength 1. At speed 200 and a 0.02 s step, full tilt moves 4
        // units sideways.
        if (dir.sqrMagnitude > 0.5f)
        {
            dir.Normalize();  // Constant sidemovement
        }
        dir *= Time.deltaTime;
		transform.Translate(dir * speed);

    }

    private void OnCollisionEnter()
    {
    }
}
