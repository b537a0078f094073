using UnityEngine;

/// <summary>
/// On the stage camera. Once a crash sets isShake, the camera shakes about its resting place for
/// shakeDuration seconds, then comes back to rest and clears the flag.
/// </summary>
public class CameraShake : MonoBehaviour {

	static public bool isShake = false;

	public float shakeDuration = 0.5f;
	public float shakeAmount = 0.7f;

	private Vector3 originalPos;
	private float timeLeft;

	void Start () {

		originalPos = transform.localPosition;
	}

	void Update () {

		if (!isShake) {
			timeLeft = shakeDuration;
		} else if (timeLeft > 0f) {
			transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			timeLeft -= Time.deltaTime;
		} else {
			transform.localPosition = originalPos;
			isShake = false;
		}
	}
}
