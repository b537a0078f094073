using UnityEngine;

/// <summary>
/// Traffic settings shared with the player car.
/// </summary>
public class TrafficRules : MonoBehaviour {

	/// <summary>
	/// Read once by CarController2 when it is created.
	/// </summary>
	static public float Traf;
}
