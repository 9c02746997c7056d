using UnityEngine;
using Xunit;

public class MenuTests : Run
{
	[Fact]
	public void PlayGoesThroughLoadingToVehicleSelection()
	{
		PlayerPrefs.SetFloat("AllDaysEarning", 1800);
		Load("JMenu");
		Host.Run(3.5f);
		Assert.Equal(0.69f, Gui("playBtn").transform.position.x, 3);
		Assert.Equal(1800, globalVar.totalScore);
		Assert.Contains("ShowPopupAd MENU", IntegerAdsManager.Instance.requests);

		Host.Click(Gui("playBtn"));
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("True", PlayerPrefs.GetString("CarNOpen"));
		Host.Frame();
		Assert.Equal("TruckSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsButtonLoadsSettings()
	{
		Load("JMenu");
		Host.Run(3.5f);
		Host.Click(Gui("settingsBtn"));
		Assert.Equal("settingsnew", Application.loadedLevelName);
	}
}
