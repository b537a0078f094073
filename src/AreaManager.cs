using UnityEngine;

/// <summary>
/// Lives on the stage scene and publishes the road sections and traffic groups that the scene gives
/// it as the statics that the area and traffic scripts read.
/// </summary>
public class AreaManager : MonoBehaviour {

	public GameObject Section1, Section2, Section3, TrafficGroup1, TrafficGroup2;

	static public GameObject currObject, currObject2, Area2a, Area3;
	static public GameObject Traffic, Traffic2;

	void Awake () {

		currObject = Section1;
		currObject2 = Section2;

		// The second section is the one that GenerateArea3 places the third behind.
		Area2a = Section2;
		GenerateArea2.secNextObject = Section2;
		Area3 = Section3;

		Traffic = TrafficGroup1;
		Traffic2 = TrafficGroup2;
	}
}
