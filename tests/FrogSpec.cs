using UnityEngine;
using Xunit;

public class FrogSpec
{
	static Player Level(string stick)
	{
		Player p = Play.Start();
		PlayerPrefs.SetString("Joystick", stick);
		LevelSelector.NextLevel = 1;
		Application.LoadLevel(Scenes.Level);
		p.Step(2);
		return p;
	}

	[Fact]
	public void StickSteersAndTiltsTheFrog()
	{
		Player p = Play.Level(8); // maxSpeed 9
		Joystick stick = Play.Get<Joystick>("Joystick");
		Assert.Equal(-6.89f, stick.transform.position.x, 2); // unsaved: bottom left
		Assert.Equal(-3f, stick.transform.position.y, 3);
		Rigidbody2D frog = Play.Get<Rigidbody2D>("frog");
		p.Stick(1.2f, 1.6f); // two radii out: clamped to (0.6, 0.8)
		p.Step(3);
		Assert.Equal(5.4f, frog.velocity.x, 3);
		Assert.Equal(7.2f, frog.velocity.y, 3);
		Assert.Equal(12.96f, frog.transform.rotation.eulerAngles.z, 2);
		p.Tap("frog"); // a touch begun off the stick doesn't take it
		Assert.Equal(0.6f, stick.position.x, 3);
		p.Stick(0, -1);
		p.Step(3);
		// A zero axis leaves that component as it was.
		Assert.Equal(5.4f, frog.velocity.x, 3);
		Assert.Equal(-9f, frog.velocity.y, 3);
		Assert.Equal(-16.2f, frog.transform.rotation.eulerAngles.z, 2);
		// Held hard into a corner, the walls keep the frog in the view (17.8 by 10 at 1280x720).
		p.Stick(1, 1);
		p.Wait(3);
		Assert.InRange(frog.transform.position.x, 8f, 8.9f);
		Assert.InRange(frog.transform.position.y, 4f, 5f);
		p.Stick(-1, -1);
		p.Wait(3);
		Assert.InRange(frog.transform.position.x, -8.9f, -8f);
		Assert.InRange(frog.transform.position.y, -5f, -4f);
		p.Release();
		Assert.Equal(Vector2.zero, stick.position);
	}

	[Fact]
	public void SavedSettingPlacesOrDropsTheStick()
	{
		Player p = Level("Right");
		Assert.Equal(6.89f, Play.Find("Joystick").transform.position.x, 2);
		p.Stick(1, 0);
		p.Step(3);
		Assert.Equal(8.125f, Play.Get<Rigidbody2D>("frog").velocity.x, 3);

		p = Level("None");
		p.Stick(1, 0);
		p.Step(3);
		Assert.Equal(Vector2.zero, Play.Get<Rigidbody2D>("frog").velocity);
	}

	[Fact]
	public void CoinScoresOnlyForALivingFrog()
	{
		Player p = Play.Level(1);
		while (GameObject.FindGameObjectsWithTag("Coin").Length == 0) p.Step(1);
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		GameObject frog = GameObject.Find("frog");
		ScoreCounter.LifeTake(100);
		int score = ScoreCounter.Get();
		coins[0].transform.position = frog.transform.position;
		p.Step(3);
		Assert.False(coins[0].transform.GetChild(1).gameObject.activeSelf);
		Assert.InRange(ScoreCounter.Get() - score, 0, 1); // time may add 1

		p.Wait(2.1f); // the next frog scores again
		score = ScoreCounter.Get();
		coins[1].transform.position = GameObject.Find("frog").transform.position;
		p.Step(3);
		Assert.True(coins[1].transform.GetChild(1).gameObject.activeSelf);
		Assert.InRange(ScoreCounter.Get() - score, 25, 26);
	}
}
