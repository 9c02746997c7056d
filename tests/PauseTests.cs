/*
 * Opens the pause panel with time stopped and checks each of its buttons. Close resumes play,
 * retry resets the run's totals and reloads LEVEL1, home allows the music again and loads the
 * menu, and more games and mute act as on the settings page.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Run
{
	readonly GameObject panel;

	// The paused level: the main camera and the panel's buttons, all at one place as the panel lays
	// them out, with no collider behind them.
	public PauseTests()
	{
		Scenes.Put<Camera>("Main Camera", 0f, 0f, 0f).tag = "MainCamera";
		panel = Scenes.Put<pausescreen>("pause", 0f, 0f).gameObject;
		foreach (string name in new[] { "retry", "home", "mgames", "close" })
			Scenes.Put<GUITexture>(name, 0f, 0.5f, 0f, panel.transform);
		Scenes.Put<mute>("mute", 0f, 0.5f, 0f, panel.transform).gameObject.AddComponent<GUITexture>();
		// A timeScale of 0 stands for the pause that close, retry and home set back to 1.
		Time.timeScale = 0f;
		Host.Frame();
	}

	[Fact]
	public void CloseResumesPlayAndKeepsTheSoundMuted()
	{
		mute.mute1 = true;
		AudioListener.volume = 0f;
		JControlledCar.gamepause = true;
		Host.Click(Gui("close"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(panel.activeSelf || JControlledCar.gamepause);
		Assert.True(newsmoothfollow.showbtns);
		// mute1 keeps the volume at 0 even though play resumes.
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void RetryClearsTheRunAndReloadsTheLevel()
	{
		globalVar.totalCash = 120f;
		globalVar.dayEarningTotal = 50f;
		globalVar.passengerCount = 3;
		newsmoothfollow.showbtns = true;
		Host.Click(Gui("retry"));
		Assert.Equal(0f, globalVar.totalCash + globalVar.dayEarningTotal + globalVar.passengerCount);
		Assert.True(globalVar.pickUp1 && globalVar.pickUp2 && globalVar.drop1 && globalVar.drop2);
		Assert.False(newsmoothfollow.showbtns);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("LEVEL1", Application.loadedLevelName);
	}

	[Fact]
	public void HomeLeavesForTheMenuWithTheMusicAllowed()
	{
		PlayerPrefs.SetInt("DBg", 1);
		// A press alone is enough for home.
		Host.Press(Gui("home"));
		Assert.Equal(0, PlayerPrefs.GetInt("DBg"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("JMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesGoesToTheAdManagerAndMuteMutes()
	{
		Host.Click(Gui("mgames"));
		Assert.Equal(new[] { "ShowMoreGames" }, IntegerAdsManager.Instance.requests);
		Host.Click(Gui("mute"));
		Assert.True(mute.mute1);
		Assert.Equal(0f, AudioListener.volume);
	}
}
