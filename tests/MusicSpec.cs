using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MusicSpec
{
	[Fact]
	public void MusicChainsAndAJingleStaysUntilRestored()
	{
		StringWriter o = new StringWriter();
		Player p = Play.Level(1, o);
		// Spawns bonuses above the frog: a shield bonus would change the music.
		Play.Get<BonusGenerator>("Bonus").limits = new Vector2(4, 4);
		AudioSource music = Play.Get<AudioSource>("Camera");
		AudioClip first = music.clip;
		Assert.Matches("^music [12]$", first.name);
		p.Wait(first.length - 0.5f);
		Assert.Single(Regex.Matches(o.ToString(), "plays music"));
		p.Wait(1);
		Assert.Equal(2, Regex.Matches(o.ToString(), "plays music").Count);
		Assert.Matches("^music [12]$", music.clip.name);
		Assert.True(music.isPlaying);
		AudioClip second = music.clip;
		// Level 1 ends at 120 s with the victory jingle (5 s).
		p.Wait(121 - Time.time);
		Assert.Equal("victory", music.clip.name);
		p.Wait(6);
		Assert.False(music.isPlaying);
		Assert.Equal("victory", music.clip.name);
		Play.Get<MusicBox>("Camera").RestoreMusic();
		Assert.Equal(second, music.clip);
		Assert.True(music.isPlaying);
	}
}
