/*
 * Tests for the main menu and its settings panel, driven through Player taps, clicks and slides.
 * Open starts with fresh preferences, taps the settings button and waits 0.2 s for the panel. The
 * service screens and the sound sample are checked in the text output, where the stubs report
 * them. Preferences are checked with PlayerPrefs directly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuSpec
{
	static Player Open(TextWriter o = null)
	{
		Player p = Play.Start(o);
		p.Tap("bsettings");
		p.Wait(0.2f);
		return p;
	}

	static float Slider(string name) { return Play.Get<Slider>(name).value; }
	static string Side() { return Play.Get<Text>("JoystickRLText").text; }

	[Fact]
	public void SettingsOpensPanelAndMenuIgnoresTaps()
	{
		Player p = Open();
		Assert.True(Play.Find("Settings").activeSelf);
		// The position the settings button has while the panel is open.
		Assert.Equal(new Vector3(0, -0.5f, -2), Play.Find("bsettings").transform.position);
		p.Tap("bplay");
		p.Wait(1);
		// The play tap is ignored while the panel is open, so the menu scene, index 0, stays
		// loaded.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AchievementsAndTopscoreOpenServiceScreens()
	{
		var o = new StringWriter();
		Player p = Play.Start(o);
		p.Tap("achievements");
		p.Tap("topscore");
		// Both taps reach the stub social platform, which writes its screens to the output.
		Assert.Contains("] achievements: ", o.ToString());
		Assert.Contains("] leaderboard: ", o.ToString());
		p.Wait(0.4f);
		// The pressed look is undone.
		Assert.Equal(new Vector3(-3, -2.5f, -2), Play.Find("achievements").transform.position);
	}

	[Fact]
	public void WidthChangeRescalesSkyAndRefreshesClouds()
	{
		Player p = Play.Start();
		// The screen size is part of the shared static world, so finally restores 1280x720 for
		// later tests.
		try
		{
			p.Width(2560);
			p.Step(1);
			// Worked example: 5 * 2560 / 720 ≈ 17.78, so the sky scales to about 35.56 by 10.
			float right = 5f * 2560 / 720;
			Assert.Equal(new Vector3(2 * right, 10, 1), Play.Find("Sky").transform.localScale);
			// The chain reaches past the new edge by the widest cloud (4) and 1.
			Assert.True(Host.Objects.Where(g => g.name == "cloud(Clone)").Max(g => g.transform.position.x) > right + 4.9f);
		}
		finally { Host.SetScreen(1280, 720); }
	}

	[Fact]
	public void PanelShowsSavedValues()
	{
		var o = new StringWriter();
		Player p = Open(o);
		// With fresh preferences the panel shows sounds 1, music 0.2 and the stick on the left.
		Assert.Equal(1f, Slider("SoundsVolume"));
		Assert.Equal(0.2f, Slider("MusicVolume"));
		Assert.Equal("Left", Side());
		// Filling the sliders neither saves the sounds level nor plays the sample.
		Assert.False(PlayerPrefs.HasKey("SoundsVolumeLevel"));
		Assert.DoesNotContain("sample", o.ToString());
		PlayerPrefs.SetFloat("SoundsVolumeLevel", 0.3f);
		PlayerPrefs.SetFloat("MusicVolumeLevel", 0.7f);
		PlayerPrefs.SetString("Joystick", "None");
		// Reloads the menu scene so the panel and music read the preferences just saved.
		Application.LoadLevel(0);
		p.Step(1);
		p.Tap("bsettings");
		p.Wait(0.2f);
		Assert.Equal(0.7f, Play.Get<AudioSource>("Main Camera").volume);
		Assert.Equal(0.3f, Slider("SoundsVolume"));
		Assert.Equal(0.7f, Slider("MusicVolume"));
		Assert.Equal("None", Side());
		// From None, one click gives Left.
		p.Click("JoystickSet");
		Assert.Equal("Left", Side());
	}

	[Fact]
	public void SoundsSliderSavesSetsListenerAndPlaysSample()
	{
		var o = new StringWriter();
		Player p = Open(o);
		p.Slide("SoundsVolume", 0.5f);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundsVolumeLevel"));
		// The sounds slider sets the global listener volume and plays a sample.
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Contains("plays sample", o.ToString());
	}

	[Fact]
	public void MusicSliderSavesAndSetsPlayingMusic()
	{
		Player p = Open();
		p.Slide("MusicVolume", 0.6f);
		AudioSource music = Play.Get<AudioSource>("Main Camera");
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("MusicVolumeLevel"));
		// The music ignores the listener volume, so the sounds level does not scale it.
		Assert.True(music.isPlaying && music.ignoreListenerVolume);
		Assert.Equal(0.6f, music.volume);
	}

	[Fact]
	public void JoystickButtonTogglesSidesAndSaves()
	{
		Player p = Open();
		// Starting from Left, two clicks go to Right and back to Left, and each one saves the
		// side.
		foreach (string side in new[] { "Right", "Left" })
		{
			p.Click("JoystickSet");
			Assert.Equal(side, Side());
			Assert.Equal(side, PlayerPrefs.GetString("Joystick"));
		}
	}

	[Fact]
	public void BackSavesAndHidesPanel()
	{
		var o = new StringWriter();
		Player p = Open(o);
		p.Tap("back");
		Assert.False(Play.Find("Settings").activeSelf);
		// Back saves the slider values even though they were never moved; the panel test showed
		// that filling them does not.
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundsVolumeLevel"));
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("MusicVolumeLevel"));
		// The menu takes taps again.
		p.Tap("topscore");
		Assert.Contains("leaderboard", o.ToString());
	}
}
