using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An alternative car controller driven from Update. Start sets rb and the centre of mass.
/// </summary>
public class CarControllerScript : MonoBehaviour {

    public Transform centre;
    private bool isRacing;
    private bool noRacing;
    private bool brakeValue;
    private float i;
    private float j;
    private float brakePos;
    private Rigidbody rb;

	private float brakeSpeed = 5.0f;

    private float filter = 0.5f;

	private float speed = 120.0f;

   private float moveSpeed = 10f;
   /// <summary>
   /// Race adds 1 to moveSpeed per call until it reaches this top speed, as in CarController2.
   /// </summary>
   private float maxSpeed = 400f;
   private float reverse = 14f;
   private float maxReverse = 12f;
   private float maxBrake = 1f;


    void Start()
    {
        rb = GetComponent<Rigidbody>();


        GetComponent<Rigidbody>().centerOfMass = centre.localPosition;

    }

    public void Race()
    {

        Debug.Log("Race called");


        if (isRacing == true)
        {
            if (moveSpeed < maxSpeed)
                moveSpeed += 1;
            Debug.Log("Inside race called");

            double z1 = transform.position.z;

            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * filter);

            double z1end = transform.position.z;

            double z1Result = z1end - z1;

            Debug.Log(string.Format("Speed:{0}", z1Result));


        }

    }

    public void OnButtonPress()
    {
        Debug.Log("PointerDown");
        isRacing = true;


    }

    public void OnButtonRelease()
    {

        Debug.Log("OnPointerUp");
        isRacing = false;
        noRacing = true;
        i = 0.2f;
        reverse = moveSpeed;

    }

    public void noRace()
    {
        Debug.Log("noRace Called");


        if (reverse > maxReverse)
        {
            // The coasting speed is moveSpeed minus a growing offset i. Each release starts reverse
            // again from moveSpeed and i from 0.2, which gains 0.3 per call. The branch stops once
            // the result drops to 12 or below.
            reverse = moveSpeed - i;
            i = i + 0.3f;

            double z1 = transform.position.z;

            transform.Translate(Vector3.forward * reverse * (Time.deltaTime * filter));

            double z1end = transform.position.z;

            double z1Result = z1end - z1;



            Debug.Log(string.Format("Normal Speed:{0},Value of i :{1}", z1Result, i));
        }


    }

    public void OnBrakePress()
    {
        brakeValue = true;
        noRacing = false;

        brakePos = transform.position.z;
        Debug.Log(string.Format("Z original:{0}", brakePos));



        j = 1;
        brakeSpeed = 5.0f;

    }

    public void brake()
    {
        Debug.Log("Brake");

        Debug.Log(string.Format("Z position:{0}", brakePos));

        // Braking only moves the car while it is within 5 units past the z where the brake was
        // pressed.
        float maxBrake = brakePos + 5f;
        if (transform.position.z < maxBrake)
        {
            // j starts at 1 and rises by 0.5 per call, so the brake speed drops by 1, 1.5, 2 …
            // 4.5. From 5 that gives 4, 2.5, 0.5, then 0, where the car stops.
            if (j < 5)
            {
                brakeSpeed = Mathf.Clamp (brakeSpeed - (j), 0f, brakeSpeed);
                j = j + 0.5f;
                transform.Translate(Vector3.forward * brakeSpeed * (Time.deltaTime * filter));
            }
            else if (j == 5)
            {
                Debug.Log("Inside Brake");
                transform.Translate(new Vector3(0, 0, 0));
            }
        }
    }
    private void TiltControl()
    {

        Vector3 dir =Vector3.zero;
        dir.x = Input.acceleration.x;

        // sqrMagnitude is x² and here only passes 1.2 when |x| is above about 1.095. Ordinary tilt
        // is therefore not normalized.
        if (dir.sqrMagnitude > 1.2)
        {
            dir.Normalize();  // Constant sidemovement

           
        }
        dir *= Time.deltaTime;

        transform.Translate(dir * speed);

    }

    private void Clamp()
    {
        float pos = transform.rotation.x;

        float min = -30f;
        float max = 30f;

        pos = Mathf.Clamp(pos, min, max);
    }

  
    // Update is called once per frame
    void Update () {

        TiltControl();

        if (isRacing == true)
        {

            Race();

        }
        else if (isRacing == false && noRacing == true)
        {
            noRace();

        }
        else if (brakeValue == true && noRacing == false)
        {
            brake();
        }	
	}
}
