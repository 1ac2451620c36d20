/*
 * Tests for the pause overlay. Time and audio stop, play resumes, reload asks for confirmation,
 * the menu button goes to level select, and settings runs over the overlay. The last test drives
 * Program.Main from console input. Paused starts level 1, lets 1 s run and clicks pause.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PauseSpec
{
	static Player Paused(TextWriter o = null)
	{
		Player p = Play.Level(1, o);
		p.Wait(1);
		p.Click("pause");
		return p;
	}

	static bool On(string name) { return Play.Find(name).activeSelf; }

	[Fact]
	public void PauseStopsTimeAndPlayResumes()
	{
		Player p = Paused();
		float t = Time.time;
		p.Wait(1);
		// A further second of waiting leaves the game clock where it was.
		Assert.Equal(t, Time.time);
		Assert.True(AudioListener.pause && On("Buttons"));
		Assert.False(On("LevelCanvas"));
		p.Tap("bplay");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause || On("Buttons"));
		Assert.True(On("LevelCanvas"));
	}

	[Fact]
	public void ReloadAsksThenCancelReturnsAndOkReloads()
	{
		var o = new StringWriter();
		Player p = Paused(o);
		p.Tap("breload");
		Assert.True(On("restartlevel"));
		Assert.False(On("bplay") || On("pausedialog"));
		p.Tap("restartcancel");
		Assert.False(On("restartlevel"));
		Assert.True(On("bplay") && On("pausedialog"));
		p.Tap("breload");
		p.Tap("restartok");
		p.Wait(1);
		// Splitting into 3 pieces means "scene 2 loaded" was printed twice: once for the first
		// load and once for the reload.
		Assert.Equal(3, o.ToString().Split("scene 2 loaded").Length);
		Assert.Equal(1, Time.timeScale);
		Assert.True(On("LevelCanvas"));
	}

	[Fact]
	public void MenuGoesToLevelSelect()
	{
		Player p = Paused();
		p.Tap("bmenu");
		p.Wait(1);
		// The level select scene is index 1, and the time scale is back to 1 there.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SettingsOpensAndBackReturnsToOverlay()
	{
		Player p = Paused();
		p.Tap("bsettings");
		Assert.True(On("Settings"));
		Assert.False(On("bplay") || On("pausedialog"));
		// Unpaused so the sample can be heard.
		Assert.False(AudioListener.pause);
		p.Tap("back");
		Assert.False(On("Settings"));
		Assert.True(On("bplay") && On("pausedialog") && AudioListener.pause);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ProgramRunsCommandsFromInput()
	{
		// Console.Out is saved and restored in finally, otherwise later output would keep going
		// into this StringWriter.
		TextWriter console = Console.Out;
		var o = new StringWriter();
		// The script includes an unknown command and a bad wait to check the error replies, plus
		// one command after quit.
		Console.SetIn(new StringReader("tap bplay\nwait 1\ntap 1\nwait 1\nclick pause\nshow Buttons\nbogus\nwait x\nquit\nshow none\n"));
		Console.SetOut(o);
		try { Program.Main(new[] { Path.GetTempFileName() }); }
		finally { Console.SetOut(console); }
		string s = o.ToString();
		foreach (string seen in new[] { "scene 1 loaded", "scene 2 loaded", "Buttons shown", "Buttons active at", "\ncommands: tap", "? wait x" })
			Assert.Contains(seen, s);
		// There is no "no object" reply, so the show that follows quit never ran.
		Assert.DoesNotContain("no object", s);
	}
}
