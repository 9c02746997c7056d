/*
 * Drives the menu scenes and the intro and music scripts through frames and clicks. It checks
 * which scene each button asks for, which ad-manager requests are made, and how the background
 * music and other sounds survive scene loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Run
{
	[Fact]
	public void PlayGoesThroughLoadingToVehicleSelection()
	{
		// The saved total earning is read into globalVar.totalScore when the menu starts.
		PlayerPrefs.SetFloat("AllDaysEarning", 1800);
		Load("JMenu");
		// After 3.5 seconds the play button has moved to its place at x 0.69.
		Host.Run(3.5f);
		Assert.Equal(0.69f, Gui("playBtn").transform.position.x, 3);
		Assert.Equal(1800, globalVar.totalScore);
		Assert.Contains("ShowPopupAd MENU", IntegerAdsManager.Instance.requests);

		Host.Click(Gui("playBtn"));
		// The click's frame already ends with Loading loaded and CarNOpen saved; Loading's own
		// first frame then asks for TruckSelection.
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

	[Fact]
	public void PressingTheObjectTaggedPlay1OpensTheShowcase()
	{
		Load("JMenu");
		// A click at 640 by 360 on the 1280 by 720 screen gives the local ray direction (0, 0, 1),
		// straight along the main camera's forward, so the box must lie on that line.
		Scenes.Put<Collider>("taxiSign", 0.5f, 1f, 0f).tag = "play1";
		Host.mousePosition = new Vector3(640f, 360f, 0f);
		Host.held.Add(KeyCode.Mouse0);
		Host.Frame();
		Assert.Equal("JCarSel", Application.loadedLevelName);
	}
}

public class IntroTests : Run
{
	[Fact]
	public void AfterTheIntroTheCameraOrbitsAndTheMenuShowsAgain()
	{
		Load("JMenu");
		var intro = Scenes.Put<CamAnim>("intro", 0f, 0f, 0f);
		var orbit = intro.gameObject.AddComponent<CamMoveArd>();
		// The orbit starts disabled; the test checks that the end of the intro turns it on.
		orbit.enabled = false;
		orbit.follows = Scenes.Put<Transform>("follow", 10f, 0f, 0f);
		orbit.adjustY = 2f;
		Host.Run(12f);
		// At 12 seconds the intro is still running; the play button is pushed off screen to see
		// whether the end of the intro brings it back.
		Assert.False(orbit.enabled);
		Gui("playBtn").transform.position = new Vector3(1.2f, 0.25f, 0f);

		Host.Run(2.1f);
		Assert.True(orbit.enabled);
		Assert.Equal(0.69f, Gui("playBtn").transform.position.x, 3);
		// Once orbiting, the camera stays near the followed point raised by adjustY, (10, 2, 0),
		// without sitting on it.
		Assert.InRange(Vector3.Distance(intro.transform.position, new Vector3(10f, 2f, 0f)), 0.1f, 9f);
	}
}

public class MusicTests : Run
{
	[Fact]
	public void FirstMusicLoopsAcrossLoadsUntilVehicleSelection()
	{
		// The first BgSounds adds a looping AudioSource that plays its clip a.
		var first = Scenes.Put<BgSounds>("music", 0f, 0f);
		first.a = new AudioClip();
		Host.Frame();
		AudioSource source = first.GetComponent<AudioSource>();
		Assert.True(source.isPlaying && source.loop);
		Assert.Same(first.a, source.clip);

		Load("settingsnew");
		var second = Scenes.Put<BgSounds>("music", 0f, 0f);
		Host.Frame();
		// Unity objects convert to false once destroyed, so these checks ask whether each copy is
		// still alive.
		Assert.True(first);
		// A second copy after a load leaves the first playing and adds no source of its own.
		Assert.Null(second.GetComponent<AudioSource>());

		Load("TruckSelection");
		Host.Frame();
		// Vehicle selection ends the music and clears JMenu.bgPlaying, so the next copy plays
		// again.
		Assert.False(first);
		Assert.False(JMenu.bgPlaying);

		Load("settingsnew");
		var third = Scenes.Put<BgSounds>("music", 0f, 0f);
		Host.Frame();
		Assert.NotNull(third.GetComponent<AudioSource>());
		// Saving DBg as 1 removes the playing copy on the next frame.
		PlayerPrefs.SetInt("DBg", 1);
		Host.Frame();
		Assert.False(third);
	}

	[Fact]
	public void OtherSoundsPlayOnlyWithSoundOn()
	{
		// With Sound at 1, BGOtherH plays its sound; with Sound at 0 it deactivates its object.
		PlayerPrefs.SetInt("Sound", 1);
		var on = Scenes.Put<BGOtherH>("horn", 0f, 0f);
		on.bgLoop = true;
		Host.Frame();
		Assert.True(on.GetComponent<AudioSource>().isPlaying);

		PlayerPrefs.SetInt("Sound", 0);
		var off = Scenes.Put<BGOtherH>("horn", 0f, 0f);
		Host.Frame();
		Assert.False(off.gameObject.activeSelf);
	}
}

public class SettingsTests : Run
{
	public SettingsTests()
	{
		foreach (string name in new[] { "box", "vehicle", "title", "lBorad", "gplus", "webaddress" })
			Scenes.Put<GUITexture>(name, 0f, 0.9f);
		Scenes.Put<GUITexture>("f_b", 0.5f, -1f);
		Scenes.Put<GUITexture>("more", 0.5f, -1f);
		Scenes.Put<mute>("sound", 0.5f, -1f).gameObject.AddComponent<GUITexture>();
		Scenes.Put<GUITexture>("back", 0.02f, 0.85f);
		Scenes.Put<settingsnew>("settings", 0f, 0f);
		Host.Run(1.1f);
	}

	[Fact]
	public void ShareAndMoreGamesGoToTheAdManagerAndSoundMutes()
	{
		// Share held for two frames.
		Host.Press(Gui("f_b"));
		Host.Click(Gui("f_b"));
		Host.Click(Gui("more"));
		Assert.Equal(new[] { "Share", "ShowMoreGames" }, IntegerAdsManager.Instance.requests);

		Host.Click(Gui("sound"));
		Assert.True(mute.mute1);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void BackLoadsTheMenu()
	{
		Host.Click(Gui("back"));
		Assert.Equal("JMenu", Application.loadedLevelName);
	}
}
