/*
 * Tests two purchase screens against the recorded GoogleIAB requests. StorePage shows two buy
 * buttons, asks for the inventory again after an unpaid purchase and hides a button once its
 * product is owned. Store asks for one product per button and removes locks according to the saved
 * unlocks.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class StorePageTests : Run
{
	static void OpenStorePage()
	{
		foreach (string name in new[] { "buy1", "buy2", "no ads", "unlock car", "box", "f_b", "more", "sound", "vehicle", "title", "lBorad", "gplus", "webaddress" })
			Scenes.Put<GUITexture>(name, 0f, 0f);
		Scenes.Put<GUITexture>("back", 0.02f, 0.85f);
		Scenes.Put<StorePage>("store", 0f, 0f);
		Host.Frame();
	}

	[Fact]
	public void UnpaidPurchaseLeavesTheButtonsAndAsksForTheInventoryAgain()
	{
		OpenStorePage();
		Host.Click(Gui("buy2"));
		// The extra frame lets the failed purchase be followed by the inventory query.
		Host.Frame();
		Assert.Equal(new[] { "purchaseProduct com.galvidor.crazycitytaxi.unlockallcars", "queryInventory" }, GoogleIAB.requests);
		Assert.True(StorePage.Buybtn1.gameObject.activeSelf && StorePage.Buybtn2.gameObject.activeSelf);
		Assert.NotEqual("true", PlayerPrefs.GetString("carBuy2"));
	}

	[Fact]
	public void ApprovedPurchaseUnlocksTheVehiclesAndHidesItsButton()
	{
		OpenStorePage();
		// With approve set, purchases succeed, and buy2 saves carBuy2 to carBuy6 as true.
		GoogleIAB.approve = true;
		Host.Click(Gui("buy2"));
		for (int n = 2; n <= 6; n++) Assert.Equal("true", PlayerPrefs.GetString("carBuy" + n));
		Assert.False(StorePage.Buybtn2.gameObject.activeSelf);
		Assert.True(StorePage.Buybtn1.gameObject.activeSelf);
	}

	[Fact]
	public void OwnedPurchasesInTheInventoryAreUnlocked()
	{
		OpenStorePage();
		GoogleIAB.approve = true;
		// The no-ads product is bought outside the page; the later failed purchase leads to the
		// inventory query, which finds it, saves NoAds and hides Buybtn1.
		GoogleIAB.purchaseProduct("com.galvidor.crazycitytaxi.noads");
		GoogleIAB.approve = false;
		Host.Click(Gui("buy2"));
		Host.Frame();
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.False(StorePage.Buybtn1.gameObject.activeSelf);
		Assert.True(StorePage.Buybtn2.gameObject.activeSelf);
	}

	[Fact]
	public void OwnedPurchasesAreHiddenAndBackLoadsVehicleSelection()
	{
		// With everything saved as owned, both buttons are hidden from the start.
		PlayerPrefs.SetString(gameEnum.NoAds, "true");
		for (int n = 2; n <= 6; n++) PlayerPrefs.SetString("carBuy" + n, "true");
		OpenStorePage();
		Assert.False(StorePage.Buybtn1.gameObject.activeSelf || StorePage.Buybtn2.gameObject.activeSelf);
		Host.Press(Gui("back"));
		Assert.Equal("TruckSelection", Application.loadedLevelName);
	}
}

public class StoreTests : Run
{
	public StoreTests()
	{
		// Buttons start below the screen at y -1 and the title above it, so each test runs two
		// seconds before clicking.
		Scenes.Put<GUITexture>("BG", 0f, 0f);
		Scenes.Put<GUITexture>("title", 0.45f, 1.2f);
		Scenes.Put<GUITexture>("home", 0.3f, -1f);
		Scenes.Put<GUITexture>("mgames", 0.37f, -1f);
		Scenes.Put<GUITexture>("Noads", 0.05f, -1f);
		Scenes.Put<GUITexture>("trucks", 0.37f, -1f);
		Scenes.Put<GUITexture>("levels", 0.69f, -1f);
		// Locks go at x 0.05, 0.37 and 0.69 for n = 1, 2 and 3.
		for (int n = 1; n <= 3; n++) Scenes.Put<GUITexture>("lock" + n, 0.05f + 0.32f * (n - 1), -1f);
		Scenes.Put<Store>("store", 0f, 0f);
	}

	[Fact]
	public void HomeLoadsTheMenu()
	{
		Host.Run(2f);
		Host.Click(Gui("home"));
		// Store's home button goes to a scene named Menu, not JMenu.
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Noads", "com.calvivia.bussimulator3d.noads")]
	[InlineData("trucks", "com.calvivia.bussimulator3d.unlockallbus")]
	[InlineData("levels", "com.calvivia.bussimulator3d.unlockallbusandlevels")]
	public void EachBuyButtonAsksForItsProduct(string button, string sku)
	{
		Host.Run(2f);
		Host.Click(Gui(button));
		// One click makes exactly one request, for that button's product.
		Assert.Equal(new[] { "purchaseProduct " + sku }, GoogleIAB.requests);
	}

	[Fact]
	public void LocksFollowTheSavedUnlocks()
	{
		PlayerPrefs.SetString(gameEnum.NoAds, "true");
		// With carBuy2 to carBuy5, NoAds and gplusclicked saved as true, lock1 and lock2 are gone
		// within one frame; lock3 stays, so these keys do not unlock it.
		for (int n = 2; n <= 5; n++) PlayerPrefs.SetString("carBuy" + n, "true");
		PlayerPrefs.SetString(gameEnum.gplusclicked, "true");
		Host.Frame();
		Assert.Null(GameObject.Find("lock1"));
		Assert.Null(GameObject.Find("lock2"));
		Assert.NotNull(GameObject.Find("lock3"));
	}
}
