/*
 * Loads LEVEL1 for a chosen day and checks what the level's scripts do with it: the intro timing,
 * the camera and timer, where passengers, pick-up and drop points and the vehicle are put, the
 * camera views, the help fades and the drive controls. PassengerTests builds a small scene by hand
 * and follows one passenger from walking to boarding.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Run
{
	/// <summary>
	/// Saves the day that the level reads, asks for LEVEL1 with Load, whose frame ends with the
	/// load, and then runs the loaded level's first frame.
	/// </summary>
	static void LoadDay(int day)
	{
		PlayerPrefs.SetString("CurbtnDayText", "Day");
		PlayerPrefs.SetInt("CurbtnDayDay", day);
		Load("LEVEL1");
		Host.Frame();
	}

	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	[Fact]
	public void AfterTheIntroTheCameraFollowsTheVehicleAndTheTimerCounts()
	{
		LoadDay(2);
		// At 7.8 seconds the intro is still on, with no buttons and no labels drawn; by 8.1
		// seconds it has ended.
		Host.Run(7.8f);
		Assert.False(newsmoothfollow.showbtns);
		Assert.Empty(GUI.labels);

		Host.Run(0.3f);
		Assert.Equal(1, JControlledCar.camview);
		Assert.True(timerClass.timeStarted && newsmoothfollow.showbtns);
		Assert.Equal("00:00", GUI.labels[0]);
		Vector3 behind = Camera.main.transform.position - At("truck");
		// Only the horizontal gap is checked: the camera keeps 22 units from the truck in x and z,
		// whatever its height.
		Assert.Equal(22f, new Vector2(behind.x, behind.z).magnitude, 2);

		// The timer started within the 0.3 seconds before, so 65.5 more seconds put it between
		// 65.5 and 65.8, which shows as 01:05.
		Host.Run(65.5f);
		Assert.Equal("01:05", GUI.labels[0]);
	}

	[Fact]
	public void DayOnePlacesOnlyTheFirstSetFromIndexZero()
	{
		LoadDay(1);
		// The digit after each name is the set and the last digit is the index, here set 1 and
		// index 0; sets 2 and 3 stay where they were.
		Assert.Equal(At("pickUpPassinger10"), At("passinger1"));
		Assert.Equal(At("pickUpPointsPoint10"), At("pickUpPoint1"));
		Assert.Equal(At("dropingPointsPlyer10"), At("destination1"));
		Assert.NotEqual(At("pickUpPassinger20"), At("passinger2"));
		Assert.NotEqual(At("pickUpPassinger30"), At("passinger3"));
	}

	[Fact]
	public void FromDayThreeAllThreeSetsArePlacedFromLevelNumberLessOne()
	{
		LoadDay(3);
		// Day 3 gives index 2 in all three sets.
		Assert.Equal(At("pickUpPassinger12"), At("passinger1"));
		Assert.Equal(At("pickUpPointsPoint22"), At("pickUpPoint2"));
		Assert.Equal(At("dropingPointsPlyer32"), At("destination3"));

		LoadDay(7);
		// From day 7 the index comes from car_selection.LEVELNUMBER, which the test only bounds to
		// 3 or 4.
		int index = car_selection.LEVELNUMBER - 1;
		Assert.InRange(index, 2, 3);
		Assert.Equal(At("pickUpPassinger3" + index), At("passinger3"));
	}

	[Fact]
	public void TheEquippedVehicleIsSpawnedAtTheDaysStartPose()
	{
		LoadDay(2);
		// With selectedbike null, Bus1 is the vehicle spawned.
		Assert.Equal(At("playerPoses2"), At("Bus1(Clone)"));
		selectedBikeData.selectedbike = "Bus4";
		LoadDay(2);
		Assert.Equal(At("playerPoses2"), At("Bus4(Clone)"));
		// Reloading replaces the vehicle rather than adding a second one.
		Assert.Null(GameObject.Find("Bus1(Clone)"));
	}

	[Fact]
	public void ViewsAndCameraSwitchesChangeTargetAndFieldOfView()
	{
		LoadDay(1);
		Host.Run(8.1f);
		var follow = Camera.main.GetComponent<newsmoothfollow>();
		// View 2 parks the following camera at Driverposition and shows the driver; view 1
		// detaches the camera and hides the driver.
		JControlledCar.camview = 2;
		Host.Frame();
		Assert.Equal(At("Driverposition"), follow.transform.position);
		Assert.NotNull(GameObject.Find("driver"));
		JControlledCar.camview = 1;
		Host.Frame();
		Assert.Null(follow.transform.parent);
		Assert.Null(GameObject.Find("driver"));

		// checkCam and SwitchCamera each set both the target and the field of view: cam1 at 15,
		// truck at 50.
		follow.checkCam();
		Assert.Equal("cam1", follow.Player1.name);
		Assert.Equal(15f, follow.camera.fieldOfView);
		follow.SwitchCamera();
		Assert.Equal("truck", follow.Player1.name);
		Assert.Equal(50f, follow.camera.fieldOfView);
	}

	[Fact]
	public void OnLevelOneTheHelpTextsFadeInAndOut()
	{
		// Set before the load so that the level starts as level 1.
		JControlledCar.currentlevel = 1;
		LoadDay(1);
		// At 4.2 seconds both texts are fully shown; 4 seconds later HelpPop has faded out.
		Host.Run(4.2f);
		Assert.Equal(1f, JControlledCar.HelpPop.color.a);
		Assert.Equal(1f, JControlledCar.instructions.color.a);
		Host.Run(4f);
		Assert.Equal(0f, JControlledCar.HelpPop.color.a);
	}

	[Fact]
	public void TheDriveButtonAcceleratesOncePlayHasStarted()
	{
		LoadDay(1);
		var controls = GameObject.Find("Controls").GetComponent<multitouch>();
		// A press during the intro does nothing; the same press drives once play starts at 8.1
		// seconds.
		Host.Press(controls.GDrivee);
		Assert.False(multitouch.accelG);
		Host.Run(8.1f);
		Assert.True(multitouch.accelG);
		Assert.False(multitouch.deAccelG);

		// Letting go of the mouse and holding DownArrow turns accelG off and deAccelG on in one
		// frame.
		Host.held.Remove(KeyCode.Mouse0);
		Host.held.Add(KeyCode.DownArrow);
		Host.Frame();
		Assert.False(multitouch.accelG);
		Assert.True(multitouch.deAccelG);
	}
}

public class PassengerTests : Run
{
	[Fact]
	public void TheTaxiReachingAPassengerOpensTheDoorAndThePassengerWalksOn()
	{
		// dest1 lies 10 units ahead in z and finalDest1 20 units along x; the taxi starts 50 units
		// away, so it touches nothing yet.
		Scenes.Put<Transform>("dest1", 0f, 0f, 10f);
		Transform final = Scenes.Put<Transform>("finalDest1", 20f, 0f, 0f);
		var door = Scenes.Put<Animation>("car_anim", 0f, 0f, 0f);
		door.clip = new AnimationClip { name = "doorOpen" };
		door.gameObject.AddComponent<car_anim>();
		var passenger = Scenes.Put<charExpression>("passenger", 0f, 0f, 0f);
		passenger.gameObject.AddComponent<Animation>();
		passenger.gameObject.AddComponent<Collider>().isTrigger = true;
		var taxi = Scenes.Put<Collider>("taxi_new", 0f, 0f, 50f);
		charExpression.canMove = true;
		Host.Run(1f);
		// canMove walks the passenger towards dest1, 2.5 units in the first second.
		Assert.Equal(2.5f, passenger.transform.position.z, 2);

		// Moving the taxi onto the passenger makes their unit boxes overlap, which the trigger
		// picks up within one frame.
		taxi.transform.position = passenger.transform.position;
		Host.Frame();
		Assert.False(charExpression.canMove);
		Assert.True(charExpression.canMoveOn && charExpression2.canMoveOn);
		Assert.Equal("walk2", passenger.animation.playing);
		Assert.Equal("doorOpen", door.playing);

		float before = Vector3.Distance(passenger.transform.position, final.position);
		Host.Run(1f);
		// After boarding, the passenger heads for finalDest1 at the same 2.5 units a second.
		Assert.Equal(before - 2.5f, Vector3.Distance(passenger.transform.position, final.position), 1);
	}
}
