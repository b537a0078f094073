/*
 * When the object named jeep enters, moves the road segment AreaManager.currObject2 ahead of
 * AreaManager.currObject along z and switches it on. StageLevels.count picks the offset and the x
 * and y, and GenerateArea2 makes the reverse move.
 */
using UnityEngine;

public class GenerateArea : MonoBehaviour {

	public static GameObject prevObject;
	internal static GameObject nextObject;

	void OnTriggerEnter(Collider col){

		// Set on every trigger entry, before the name check.
		prevObject = AreaManager.currObject;

		if (col.gameObject.name == "jeep" && (StageLevels.count >= 0 && StageLevels.count <= 10)  ) {

			float pos = AreaManager.currObject.transform.position.z;
			// Counts 0 to 10 place it 4338 units ahead; for example, currObject at z 1000 puts
			// currObject2 at z 5338.
			AreaManager.currObject2.transform.position = new Vector3 (-261.94f, -155f, pos + 4338);
			AreaManager.currObject2.SetActive(true);

		}

		else if (col.gameObject.name == "jeep" && (StageLevels.count >= 11 && StageLevels.count <= 20) ) {

			float nextObj = AreaManager.currObject.transform.position.z;
			// Counts 11 to 30 use 1280 units ahead with x and y at 0; any other count moves
			// nothing.
			AreaManager.currObject2.transform.position = new Vector3 (0f, 0f, nextObj + 1280);
			AreaManager.currObject2.SetActive(true);
			
		}

		else if (col.gameObject.name == "jeep" && (StageLevels.count >= 21 && StageLevels.count <= 30) ) {

			float nextObj = AreaManager.currObject.transform.position.z;
			AreaManager.currObject2.transform.position = new Vector3 (0f, 0f, nextObj + 1280);
			AreaManager.currObject2.SetActive(true);
			
		}

	}
}
