/*
 * Builds the three scenes from code. Register hands Host one builder per scene number, and each
 * builder creates objects with the names, tags, parents, colliders, sounds and scripts that the
 * game looks up. The helpers build on one another: Make creates and places an object, Sprite gives
 * it a sized renderer, SpriteButton adds a collider that taps can hit, Trigger adds a trigger
 * collider, and Prefab hands an object to Host. Fields an inspector would fill are assigned
 * directly, such as MainMenu.playbutton or MillsGenerator.mills. Within a builder the order
 * counts: the camera comes first, and in the level the settings panel comes after the pause
 * overlay.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes, built in code as the host registers them: only the objects, names, tags,
/// children and components that the scripts look up or bind. Art is a blank renderer of a size, sound a
/// named clip of a length.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// LevelSelect loads scene 2, which is Level here.
	/// </summary>
	public const int MainMenu = 0, LevelSelect = 1, Level = 2;

	public static void Register()
	{
		Host.Register(MainMenu, BuildMainMenu);
		Host.Register(LevelSelect, BuildLevelSelect);
		Host.Register(Level, BuildLevel);
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		// The position below is set in world space, so a child's x and y are absolute, not offsets
		// from its parent.
		if (parent != null) g.transform.SetParent(parent.transform);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Sprite(string name, GameObject parent, float x, float y, float width, float height, float z = 0)
	{
		GameObject g = Make(name, parent, x, y, z);
		// Joystick and BackgroundMover read widths from renderer bounds, so this size decides
		// their radius and tile spacing.
		g.AddComponent<SpriteRenderer>().size = new Vector2(width, height);
		return g;
	}

	/// <summary>A sprite the scripts' raycast can hit, in front of the play field.</summary>
	static GameObject SpriteButton(string name, GameObject parent, float x, float y)
	{
		GameObject g = Sprite(name, parent, x, y, 1.6f, 0.8f, -2);
		// The collider matches the 1.6 by 0.8 sprite, so a tap anywhere on the drawn button hits
		// it.
		g.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 0.8f);
		return g;
	}

	static void Trigger(GameObject g, float width, float height)
	{
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		// As a trigger it raises OnTriggerEnter2D, which Bird, Bonus and Balloon handle, instead
		// of blocking bodies.
		box.isTrigger = true;
	}

	static AudioSource Sound(GameObject g, string clip, float length)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip, length);
		return source;
	}

	static GameObject Inactive(GameObject g)
	{
		// Returns the same object, so a call can wrap a builder expression.
		g.SetActive(false);
		return g;
	}

	static GameObject Camera(string name, string music)
	{
		GameObject camera = Make(name, null, 0, 0, -10);
		// The MainCamera tag makes this Camera.main, which every script's ScreenToWorldPoint goes
		// through.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		AudioSource source = camera.AddComponent<AudioSource>();
		// The level camera passes null and keeps an empty source; its clips sit in MusicBox.
		if (music != null) source.clip = new AudioClip(music, 90);
		camera.AddComponent<CameraSoundVolume>();
		return camera;
	}

	static void SkyAndClouds()
	{
		GameObject sky = Make("Sky", null, 0, 0, 10);
		sky.AddComponent<MeshFilter>().mesh.vertices = new Vector3[4];
		sky.AddComponent<MeshRenderer>();
		sky.AddComponent<Sky>();
		CloudGenerator clouds = Make("Clouds", null, 0, 0, 5).AddComponent<CloudGenerator>();
		clouds.cloudsgo = new[] { Prefab(Sprite("cloud", null, 0, 0, 3, 1.5f)), Prefab(Sprite("cloud", null, 0, 0, 4, 2)) };
	}

	/// <summary>
	/// Callers keep and set up the returned object, not the one passed in.
	/// </summary>
	static GameObject Prefab(GameObject g) { return Host.Prefab(g); }

	/// <summary>The settings panel (inactive) whose sliders and button the scene wires, as the inspector does.</summary>
	static GameObject SettingsPanel(GameObject camera)
	{
		// Inactive at once, so GameObject.Find misses it until something activates it.
		GameObject panel = Inactive(Make("Settings"));
		Settings settings = panel.AddComponent<Settings>();
		Sound(panel, "sample", 0.5f);
		SpriteButton("back", panel, 6, -3.5f);
		Slider sounds = Make("SoundsVolume", panel, 0, 1).AddComponent<Slider>();
		// The slider's value is dropped; SoundChanged gets no argument.
		sounds.onValueChanged.AddListener(v => settings.SoundChanged());
		Slider music = Make("MusicVolume", panel, 0, -0.5f).AddComponent<Slider>();
		music.onValueChanged.AddListener(v => settings.MusicChanged());
		// The music slider has two listeners, so the camera's CameraSoundVolume is told as well as
		// Settings.
		music.onValueChanged.AddListener(v => camera.GetComponent<CameraSoundVolume>().VolumeChanged());
		GameObject joystickSet = Make("JoystickSet", panel, 0, -2);
		// A Button rather than a sprite, so the Click command reaches it.
		joystickSet.AddComponent<Button>().onClick.AddListener(settings.JoystickSetClick);
		Make("JoystickRLText", joystickSet, 0, -2).AddComponent<Text>();
		return panel;
	}

	static void BuildMainMenu()
	{
		// Built first, so that SettingsPanel below can wire the slider to this camera.
		GameObject camera = Camera("Main Camera", "menu theme");
		SkyAndClouds();
		Make("GooglePlay").AddComponent<GooglePlay>();
		GameObject buttons = Make("Buttons");
		Sound(buttons, "click", 0.2f);
		MainMenu menu = buttons.AddComponent<MainMenu>();
		menu.playbutton = SpriteButton("bplay", buttons, 0, 1);
		SpriteButton("bsettings", buttons, 0, -0.5f);
		SpriteButton("achievements", buttons, -3, -2.5f);
		SpriteButton("topscore", buttons, 3, -2.5f);
		// The settings panel is passed the menu camera for its music slider.
		menu.settings = SettingsPanel(camera);
	}

	static void BuildLevelSelect()
	{
		Camera("Main Camera", "menu theme");
		GameObject select = Make("LevelSelect");
		select.AddComponent<LevelSelect>();
		// One named button per level, 1 to 40. LevelSelect.Start looks a child up by number for
		// each level up to LevelSelector.MaxLevels.
		for (int level = 1; level <= 40; level++)
		{
			// Eight buttons to a row, 2 units apart from x -7, with rows 1.8 lower from y 3.6.
			// Level 11 lands at (-7 + 2*2, 3.6 - 1.8) = (-3, 1.8).
			GameObject button = Sprite(level.ToString(), select, -7 + (level - 1) % 8 * 2, 3.6f - (level - 1) / 8 * 1.8f, 1.6f, 1.4f, -2);
			button.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 1.4f);
			// Filled by LevelSelect.Start with the number, stars or "locked".
			button.AddComponent<Text>();
		}
	}

	/// <summary>The frog: child 0 the shield, 1 the body with the death sound, 2 to 8 the other parts.</summary>
	static GameObject Frog(GameObject parent)
	{
		GameObject frog = Make("frog", parent, -5, 0);
		frog.AddComponent<FrogController>();
		// Gravity off, so the frog does not fall on its own.
		frog.AddComponent<Rigidbody2D>().gravityScale = 0;
		frog.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.8f);
		Inactive(Sprite("shield", frog, -5, 0, 1.6f, 1.6f));
		Sound(Sprite("body", frog, -5, 0, 1, 0.6f), "splat", 1);
		// Seven parts, children 2 to 8, each with an Animator.
		for (int i = 2; i <= 8; i++) Sprite("part", frog, -5, 0, 0.3f, 0.3f).AddComponent<Animator>();
		return frog;
	}

	static GameObject Row(string name, float z, float y, float tileWidth, float tileHeight)
	{
		GameObject row = Make(name, null, 0, 0, z);
		// Tiles run from x -9 to past 9 plus one tile width. Width 6 gives x -9, -3, 3, 9 and 15,
		// so a spare tile waits on the right for BackgroundMover to wrap.
		for (float x = -9; x <= 9 + tileWidth; x += tileWidth) Sprite(name + " tile", row, x, y, tileWidth, tileHeight, z);
		return row;
	}

	static void BuildLevel()
	{
		GameObject camera = Camera("Camera", null);
		MusicBox music = camera.AddComponent<MusicBox>();
		music.sources = new[] { new AudioClip("victory", 5), new AudioClip("game over", 4), new AudioClip("speed-up", 21), new AudioClip("music 1", 90), new AudioClip("music 2", 80) };
		SkyAndClouds();
		// z 4, 3 and 2 put the mountains behind the trees and the trees behind the ground, as seen
		// from the camera at z -10.
		Row("Mountains", 4, -2, 8, 3).AddComponent<BackgroundMover>();
		Row("Trees", 3, -3, 6, 2).AddComponent<BackgroundMover>();
		Row("Ground", 2, -4.5f, 6, 1).AddComponent<Ground>();

		// The prefab is made first and then tagged and given parts, all on the returned object.
		GameObject coin = Prefab(Make("coin"));
		coin.tag = "Coin";
		coin.AddComponent<Coin>();
		Sound(coin, "coin", 0.5f);
		Trigger(coin, 0.4f, 0.4f);
		Sprite("coin image", Make("spin", coin).AddComponent<Animator>().gameObject, 0, 0, 0.4f, 0.4f);
		Inactive(Make("points", coin));
		Make("Coins").AddComponent<CoinGenerator>().coin = coin;

		BonusGenerator bonus = Make("Bonus").AddComponent<BonusGenerator>();
		bonus.bonuses = new[] { BonusPrefab("speed bonus"), BonusPrefab("shield bonus") };

		GameObject mill = Prefab(Make("mill"));
		mill.tag = "Mill";
		mill.AddComponent<Mill>();
		Sound(mill, "crash", 1);
		Trigger(mill, 1.5f, 3);
		mill.AddComponent<Animator>();
		// Two hidden score labels, -20 and +100, under the mill.
		Inactive(Make("PointsHolderRed", mill)).AddComponent<Text>().text = "-20";
		Inactive(Make("PointsHolder", mill)).AddComponent<Text>().text = "+100";
		GameObject blades = Sprite("blades", mill, 0, 0.5f, 2, 2);
		blades.AddComponent<Animator>();
		// Two inactive debris pieces under the blades, each with a Rigidbody2D.
		for (int i = 0; i < 2; i++) Inactive(Sprite("debris", blades, 0, 0.5f, 0.5f, 0.2f)).AddComponent<Rigidbody2D>();
		Make("Mills").AddComponent<MillsGenerator>().mills = new[] { mill };

		GameObject explosion = Prefab(Make("explosion"));
		explosion.AddComponent<Explosion>();
		// Child 0 is the string and children 1 to 6 are shreds; Balloon sets their colour through
		// Explosion.UpdateColor.
		for (int i = 0; i <= 6; i++) Sprite(i == 0 ? "string" : "shred", explosion, 0, 0, 0.2f, 0.2f);
		BalloonGenerator balloons = Make("Balloons").AddComponent<BalloonGenerator>();
		// Two coloured balloons share one explosion prefab, and Balloon copies its sprite colour
		// onto each explosion it spawns.
		balloons.balloons = new[] { BalloonPrefab(explosion, new Color(1, 0.2f, 0.2f)), BalloonPrefab(explosion, new Color(1, 0.9f, 0.2f)) };

		GameObject feathers = Prefab(Make("feathers"));
		feathers.AddComponent<ExplosionFeathers>();
		for (int i = 0; i < 5; i++) Sprite("feather", feathers, 0, 0, 0.3f, 0.1f);
		GameObject bird = Prefab(Sprite("bird", null, 0, 0, 1, 0.6f));
		// The Bird tag is what BirdsGenerator.Reset and Factor search for.
		bird.tag = "Bird";
		bird.AddComponent<Bird>().feathers = feathers;
		bird.AddComponent<Animator>();
		Trigger(bird, 1, 0.6f);
		Make("Birds").AddComponent<BirdsGenerator>().birds = new[] { bird };

		GameObject levelText = Make("LevelText");
		levelText.AddComponent<Text>();
		LevelSelector levels = Make("Levels").AddComponent<LevelSelector>();
		levels.LevelText = levelText;
		// A frog prefab for LevelSelector, separate from the live frog built below under "Frog".
		levels.frogPrefab = Prefab(Frog(null));
		// LevelComplete, LevelFailed and BonusFanfare are in Player.Panels, so their notices are
		// printed.
		Inactive(Make("LevelComplete", Make("LevelCompleteHolder"))).AddComponent<Animator>();
		Inactive(Make("LevelFailed", Make("LevelFailedHolder")));
		GameObject fanfare = Inactive(Make("BonusFanfare", Make("BonusFanfareHolder")));
		for (int i = 0; i < 6; i++) Sprite("spark", fanfare, 0, 0, 0.3f, 0.3f);
		fanfare.AddComponent<ColorChanger>();
		Frog(Make("Frog"));

		PositionScreenEdge edges = Make("Edges").AddComponent<PositionScreenEdge>();
		// All four walls are built inactive and handed to PositionScreenEdge through its fields.
		edges.Left = Wall("WallLeft", 0, 0, 2, 10);
		edges.Right = Wall("WallRight", 0, 0, 2, 10);
		edges.Top = Wall("Top", 0, 6, 2, 2);
		edges.Bottom = Wall("Bottom", 0, -6, 2, 2);
		// A 2 by 2 sprite, so Joystick's radius is 1 unit; Joystick.Start then moves it to a
		// bottom corner.
		Sprite("Joystick", null, 0, 0, 2, 2, -1).AddComponent<Joystick>();

		GameObject score = Make("ScoreCounter");
		score.AddComponent<ScoreCounter>();
		Sprite("LifeMeter", score, -7, 4.5f, 1f / 60, 0.3f);
		Make("LivesNum", score, -8, 4.5f).AddComponent<Text>().text = "2";
		// Notices from this text are the ones Player drops.
		Make("ScoreNum", score, 7, 4.5f).AddComponent<Text>().text = "0";

		GameObject canvas = Make("LevelCanvas");
		Button pause = Make("pause", canvas, 8, 4.5f).AddComponent<Button>();
		// A second object named Buttons, the pause overlay. It stays inactive until the pause
		// button's listener shows it.
		GameObject overlay = Inactive(Make("Buttons"));
		pause.onClick.AddListener(() => overlay.SetActive(true));
		PauseScript pauseScript = overlay.AddComponent<PauseScript>();
		Sound(overlay, "click", 0.2f);
		Sprite("pausedialog", overlay, 0, 2.5f, 6, 1, -1);
		SpriteButton("bplay", overlay, 0, 1);
		SpriteButton("breload", overlay, 0, -0.3f);
		SpriteButton("bmenu", overlay, 0, -1.6f);
		SpriteButton("bsettings", overlay, 0, -2.9f);
		// A hidden child of the overlay, with OK and cancel buttons of its own.
		GameObject restart = Inactive(Make("restartlevel", overlay));
		SpriteButton("restartok", restart, -2, -1);
		SpriteButton("restartcancel", restart, 2, -1);
		pauseScript.levelCanvas = canvas;
		// After the overlay, so that the overlay's Update sees a tap on "back" first.
		pauseScript.settingsPanel = SettingsPanel(camera);
	}

	static GameObject Wall(string name, float x, float y, float width, float height)
	{
		GameObject wall = Inactive(Make(name, null, x, y));
		wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return wall;
	}

	static GameObject BonusPrefab(string name)
	{
		GameObject g = Prefab(Sprite(name, null, 0, 0, 0.8f, 0.8f));
		g.tag = "Bonus";
		g.AddComponent<Bonus>();
		Trigger(g, 0.8f, 0.8f);
		return g;
	}

	static GameObject BalloonPrefab(GameObject explosion, Color color)
	{
		GameObject g = Prefab(Sprite("balloon", null, 0, 0, 0.8f, 1.2f));
		// The Balloon tag is what BalloonGenerator.Reset and Factor search for.
		g.tag = "Balloon";
		g.GetComponent<SpriteRenderer>().color = color;
		g.AddComponent<Balloon>().explosion = explosion;
		Trigger(g, 0.8f, 1.2f);
		return g;
	}
}
