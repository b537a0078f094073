using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Scripts that the example's scenes don't carry, attached to objects of a scene that it loads.
/// </summary>
public class ComponentTests {

	static GameObject Box (string name, float z, bool trigger) {

		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (-352f, 10.31798f, z);
		Collider box = go.AddComponent<Collider> ();
		box.size = new Vector3 (10f, 10f, 10f);
		box.isTrigger = trigger;
		return go;
	}

	[Fact]
	public void GenerateStage2AreaLaysANewSectionAheadAndDropsTheOldOneAfter25Seconds () {

		Launch ();
		Run ("click StageLevels.PlayLevel 11");
		Box ("Stage2 gate", 60f, true).AddComponent<GenerateStage2Area> ();
		GameObject area1 = Named ("Area1");

		Run ("wait 0.02");
		while (AreaManager.currObject == area1)
			Run ("wait 0.02");
		Assert.Equal ("Stage2", AreaManager.currObject.name);
		Assert.Equal (1280f, AreaManager.currObject.transform.position.z);
		Assert.Contains (AreaManager.currObject, Engine.objects);

		Run ("wait 24.9");
		Assert.Contains (area1, Engine.objects);
		Run ("wait 0.1");
		Assert.DoesNotContain (area1, Engine.objects);
	}

	[Fact]
	public void GenerateArea3LaysANewThirdSectionPastTheSecondWhenTheStockcarEnters () {

		Launch ();
		Run ("click StageLevels.PlayLevel 21");
		GameObject third = new GameObject ("Area3");
		Find<AreaManager> ().Section3 = third;
		Box ("Area3 gate", 100f, true).AddComponent<GenerateArea3> ();
		Box ("Stockcar", 100f, false).AddComponent<Rigidbody> ();

		Run ("wait 0.02");
		Assert.Equal ("Area2", AreaManager.Area3.name);
		Assert.Equal (1280f + 1280f, AreaManager.Area3.transform.position.z);
		Assert.Contains (AreaManager.Area3, Engine.objects);
		Assert.DoesNotContain (third, Engine.objects);
	}

	[Fact]
	public void CarControllerScriptSetsTheCentreOfMassAndDrivesCoastsBrakesAndSteers () {

		Launch ();
		GameObject car = new GameObject ("car");
		car.AddComponent<Rigidbody> ();
		CarControllerScript script = car.AddComponent<CarControllerScript> ();
		script.centre = new GameObject ("centre").transform;
		script.centre.parent = car.transform;
		script.centre.localPosition = new Vector3 (0f, -0.5f, 0.2f);
		Run ("wait 0.02");
		Assert.Equal (new Vector3 (0f, -0.5f, 0.2f), car.GetComponent<Rigidbody> ().centerOfMass);
		Assert.Equal (0f, car.transform.position.z);

		float Step () {
			float before = car.transform.position.z;
			Run ("wait 0.02");
			return car.transform.position.z - before;
		}

		Run ("click CarControllerScript.OnButtonPress");
		float first = Step ();
		Run ("wait 0.5");
		float faster = Step ();
		Assert.True (first > 0f && faster > first, "faster");

		Run ("click CarControllerScript.OnButtonRelease");
		float coast = Step ();
		Assert.True (coast > 0f && coast < faster, "coasts");

		Run ("click CarControllerScript.OnBrakePress");
		Assert.True (Step () < coast, "brakes");
		float braked = car.transform.position.z;
		Run ("wait 1");
		Assert.Equal (0f, Step ());
		Assert.True (car.transform.position.z >= braked, "never backwards");

		Run ("click CarControllerScript.OnButtonPress", "wait 0.02", "click CarControllerScript.OnButtonRelease", "wait 2");
		Run ("click CarControllerScript.OnButtonPress", "wait 0.02", "click CarControllerScript.OnButtonRelease");
		Assert.True (Step () > 0f, "coasts again");
		Run ("click CarControllerScript.OnBrakePress");
		Assert.True (Step () > 0f, "brakes again");

		Run ("click CarControllerScript.OnButtonPress", "wait 10");
		Assert.Equal (Step (), Step (), 2);

		Run ("tilt 0.5", "wait 0.1");
		Assert.Equal (0.5f * Engine.step * 120f * 5, car.transform.position.x, 3);
	}
}
