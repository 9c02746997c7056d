/*
 * Drives scenes through the Host harness, which advances frames, clicks GUI elements and holds
 * mouse buttons, with PlayerPrefs as the saved game state. Each selection test starts from 1800
 * money with TruckSelection loaded, then checks browsing, buying, equipping and scene changes. The
 * camera test places a car and a showcase camera and checks that the camera eases in, then orbits.
 */
using UnityEngine;
using Xunit;

public class VehicleSelectionTests : Run
{
	/// <summary>
	/// xUnit builds a new instance for every test, so each test starts from this fresh money and
	/// scene.
	/// </summary>
	public VehicleSelectionTests()
	{
		PlayerPrefs.SetFloat("AllDaysEarning", 1800);
		Load("TruckSelection");
		Host.Frame();
	}

	/// <summary>
	/// Presses on one frame and releases on the next; the tests show that a leftward drag shows the
	/// next vehicle and a rightward drag the previous one.
	/// </summary>
	static void Swipe(float fromX, float toX)
	{
		Host.mousePosition = new Vector3(fromX, 400f, 0f);
		Host.held.Add(KeyCode.Mouse0);
		Host.Frame();
		Host.mousePosition = new Vector3(toX, 400f, 0f);
		Host.held.Remove(KeyCode.Mouse0);
		Host.Frame();
	}

	/// <summary>
	/// Exactly one of the six vehicles may have its buy button and cab shown; positions are
	/// compared as formatted strings, so any rounding the formatting does is tolerated.
	/// </summary>
	static void AssertShown(int vehicle, Vector3 showPosition)
	{
		for (int n = 1; n <= 6; n++)
		{
			Assert.Equal(n == vehicle, GameObject.Find("buyB_" + n) != null);
			Assert.Equal(n == vehicle, Gui("cab" + n).enabled);
		}
		Assert.Equal(showPosition.ToString(), GameObject.Find("B" + vehicle).transform.position.ToString());
	}

	[Fact]
	public void ArrowsAndSwipesBrowseWithWrapAround()
	{
		AssertShown(1, new Vector3(39.51f, 19f, -2.67f));
		Host.Click(Gui("left_arrow"));
		AssertShown(6, new Vector3(39.99f, 19f, -3.67f));
		Host.Click(Gui("right_arrow"));
		AssertShown(1, new Vector3(39.51f, 19f, -2.67f));
		// From 1, going leftward shows 2; two rightward swipes then go 2, 1, 6, which wraps
		// around.
		Swipe(640f, 440f);
		AssertShown(2, new Vector3(38.4f, 19f, -3.6f));
		Swipe(440f, 640f);
		Swipe(440f, 640f);
		AssertShown(6, new Vector3(39.99f, 19f, -3.67f));
	}

	[Fact]
	public void BuyingTakesThePriceAndEquipsWhileTooLittleMoneyBuysNothing()
	{
		Host.Click(Gui("right_arrow"));
		Host.Click(Gui("buy2"));
		// 1800 − 300 left means vehicle 2 costs 1500.
		Assert.Equal(300f, PlayerPrefs.GetFloat("AllDaysEarning"));
		Assert.Equal("true", PlayerPrefs.GetString("carBuy2"));
		Assert.Equal("Bus2", selectedBikeData.selectedbike);
		Assert.Equal("$ 300", GameObject.Find("moneyTxt").guiText.text);

		Host.Click(Gui("right_arrow"));
		Host.Click(Gui("buy3"));
		// Vehicle 3's buy leaves the money, purchase flag and selection unchanged.
		Assert.Equal(300f, PlayerPrefs.GetFloat("AllDaysEarning"));
		Assert.NotEqual("true", PlayerPrefs.GetString("carBuy3"));
		Assert.Equal("Bus2", selectedBikeData.selectedbike);

		Host.Click(Gui("left_arrow"));
		Host.Click(Gui("left_arrow"));
		Host.Click(Gui("equip1"));
		Assert.Equal("Bus1", selectedBikeData.selectedbike);
		Host.Click(Gui("right_arrow"));
		Host.Click(Gui("equip2"));
		Assert.Equal("Bus2", selectedBikeData.selectedbike);
		Assert.True(Gui("equiped2").enabled && !Gui("equip2").enabled);
	}

	[Fact]
	public void HomeLoadsTheMenuAndTheMoneyBoxTheStore()
	{
		Host.Click(Gui("homeBtn"));
		Assert.Equal("JMenu", Application.loadedLevelName);
		Load("TruckSelection");
		Host.Frame();
		Host.Click(Gui("money_box"));
		Assert.Equal("store", Application.loadedLevelName);
	}

	[Fact]
	public void ContinueGoesToSavedDaysOrToTheSavedDay()
	{
		PlayerPrefs.SetString("CarNOpen", "True");
		Host.Click(Gui("continueBtn"));
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("savedDays", Application.loadedLevelName);

		PlayerPrefs.SetString("CarNOpen", "False");
		PlayerPrefs.SetString("CurbtnDayText", "Day");
		PlayerPrefs.SetInt("CurbtnDayDay", 4);
		car_selection.CheckLevelNumber();
		// Day 4 maps straight to level 4, while Loading keeps LEVEL1.
		Assert.Equal(4, car_selection.LEVELNUMBER);
		Assert.Equal("LEVEL4", car_selection.currentLevel);
		Assert.Equal("LEVEL1", Loading.levelName);

		PlayerPrefs.SetInt("CurbtnDayDay", 7);
		car_selection.CheckLevelNumber();
		// Day 7 lands in 3–4 and is mirrored into the follow camera.
		Assert.InRange(car_selection.LEVELNUMBER, 3, 4);
		Assert.Equal(car_selection.LEVELNUMBER, newsmoothfollow.levelNum);
		Assert.Equal("LEVEL1", Loading.levelName);
	}
}

public class ShowcaseCameraTests : Run
{
	[Fact]
	public void EasesBesideTheCarThenOrbitsIt()
	{
		var car = Scenes.Put<Transform>("car", 0f, 0f, 0f);
		var showcase = Scenes.Put<JCarSel>("camera", 0f, 5f, -20f);
		showcase.carTransform = car;
		showcase.adjustX = 5f;
		showcase.adjustZ = -5f;
		// The target is the car position plus adjustX and adjustZ.
		var offset = new Vector3(5f, 0f, -5f);
		float start = Vector3.Distance(showcase.transform.position, offset);
		Host.Run(0.5f);
		// After half a second it has covered at least half the gap but not arrived.
		Assert.InRange(Vector3.Distance(showcase.transform.position, offset), 0.1f, start * 0.5f);

		Host.Run(0.6f);
		Vector3 before = showcase.transform.position;
		Host.Run(1f);
		Vector3 after = showcase.transform.position;
		// The car sits at the origin, so equal magnitudes mean the radius is kept.
		Assert.Equal(before.magnitude, after.magnitude, 3);
		float turned = Vector3.Cross(before.normalized, after.normalized).magnitude;
		// The cross product of unit vectors gives the sine of their angle, so this expects 20° per
		// second.
		Assert.Equal(System.Math.Sin(20 * System.Math.PI / 180), turned, 2);
	}
}
