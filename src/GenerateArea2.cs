/*
 * Counterpart of GenerateArea: when the object named jeep enters, AreaManager.currObject is moved
 * ahead of currObject2 by the same offsets that StageLevels.count selects, so the two segments
 * keep alternating in front of the car. Here currObject is moved but not reactivated.
 */
using UnityEngine;

public class GenerateArea2 : MonoBehaviour {

	public static GameObject prevObject2;
	public static GameObject nextObject2;
	internal static GameObject secNextObject, destroy;
	internal float posZ1, posZ2;
	/// <summary>
	/// Copied from GenerateArea3.count once, when the component is created, and not refreshed
	/// afterwards.
	/// </summary>
	int num = GenerateArea3.count;

	void OnTriggerEnter(Collider col){
		
		
		// Counts outside 0 to 30 match no branch and leave currObject where it is.
		if (col.gameObject.name == "jeep" && (StageLevels.count >= 0 && StageLevels.count <= 10)  ) {

				float nextObj2 = AreaManager.currObject2.transform.position.z;
				AreaManager.currObject.transform.position = new Vector3 (-261.94f, -155f, nextObj2 + 4338);
			} 
		
		else if (col.gameObject.name == "jeep" && (StageLevels.count >= 11 && StageLevels.count <= 20) ) {

				float nextObj2 = AreaManager.currObject2.transform.position.z;
				AreaManager.currObject.transform.position = new Vector3 (0f, 0f, nextObj2 + 1280);
			
			
		}

		else if (col.gameObject.name == "jeep" && (StageLevels.count >= 21 && StageLevels.count <= 30) ) {
			
			float nextObj2 = AreaManager.currObject2.transform.position.z;
			AreaManager.currObject.transform.position = new Vector3 (0f, 0f, nextObj2 + 1280);
			
			
		}
		
	}
}
