/*
 * Plays the game from text commands. Run splits a line and calls one action, which becomes
 * touches, a slider value, a button click or a screen width, and then frames of one sixtieth of a
 * second run through Step. A joystick touch held in stick stays between commands and joins every
 * frame's touches until Release ends it. Host's notices pass through Notice's filter and are
 * printed with the game time. Only the Player built most recently is hooked to those notices.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, as Unity's player does it: loads the scenes, runs frames at 60 a second, turns the
/// commands into touches, slider moves and clicks, and prints what a player would notice.
/// </summary>
public class Player
{
	/// <summary>
	/// Time passed to Host.Step for each frame. Wait divides by it, so 0.5 seconds becomes 30
	/// frames.
	/// </summary>
	public const float Frame = 1f / 60;
	/// <summary>
	/// A GameObject's notice is printed only if its name is in this list. Notices from sources that
	/// are not GameObjects pass, except those from the ScoreNum text.
	/// </summary>
	static readonly string[] Panels = { "Settings", "Buttons", "LevelCanvas", "restartlevel", "pausedialog", "LevelText", "LevelComplete", "LevelFailed", "BonusFanfare", "shield" };

	/// <summary>
	/// Static, so that a new Player can unhook the previous one's Notice.
	/// </summary>
	static Player current;
	readonly TextWriter output;
	/// <summary>
	/// The held joystick touch, or null when no finger is on the stick.
	/// </summary>
	Touch? stick;

	public Player(TextWriter output, string prefsFile, int seed)
	{
		this.output = output;
		Scenes.Register();
		Host.Start(prefsFile, seed);
		// One player prints at a time.
		if (current != null) Host.Noticed -= current.Notice;
		current = this;
		Host.Noticed += Notice;
		// Notice is hooked before Load, so any notice raised while the menu loads is printed.
		Host.Load(Scenes.MainMenu);
		Step(1);
	}

	void Notice(UnityEngine.Object source, string what)
	{
		if (source is GameObject g && !Panels.Contains(g.name)) return;
		if (source is Text t && t.gameObject.name == "ScoreNum") return;
		// Game time 1.5 prints as "[  1.50] ": six characters wide with two decimals, and always a
		// dot as the decimal point.
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0,6:F2}] {1}", Time.time, what));
	}

	/// <summary>Runs frames, with the held stick touch (if any) after the given touches.</summary>
	public void Step(int frames, params Touch[] touches)
	{
		for (int i = 0; i < frames; i++)
		{
			// The stick touch goes last, so the given touches keep their indices.
			Host.SetTouches(stick.HasValue ? touches.Append(stick.Value).ToArray() : touches);
			Host.Step(Frame);
			// Began is reported only in the touch's first frame; after that the touch is Moved at
			// the same point.
			if (stick.HasValue && stick.Value.phase == TouchPhase.Began) stick = Moved(stick.Value, stick.Value.position);
			// Each Began touch is sent again in the next frame as Ended at the same point, and
			// other touches are dropped. Tap's two frames therefore give Began, then Ended.
			touches = touches.Where(x => x.phase == TouchPhase.Began).Select(x => new Touch { fingerId = x.fingerId, position = x.position, phase = TouchPhase.Ended }).ToArray();
		}
	}

	/// <summary>
	/// Rounds to whole frames: 0.01 s is 0.6 frames and runs 1, while 0.008 s is 0.48 frames and
	/// runs none.
	/// </summary>
	public void Wait(float seconds) { Step((int)Math.Round(seconds / Frame)); }

	static Touch Moved(Touch t, Vector2 to) { return new Touch { fingerId = t.fingerId, position = to, phase = TouchPhase.Moved }; }

	static Vector2 ScreenPoint(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

	GameObject Active(string name)
	{
		GameObject g = GameObject.Find(name);
		// GameObject.Find sees only active objects, so an inactive object is reported here as
		// well. Callers skip their action on null.
		if (g == null) output.WriteLine("no active object " + name);
		return g;
	}

	/// <summary>A one-frame touch at the object's screen point; the scripts' own raycast decides what it hits.</summary>
	public void Tap(string name)
	{
		GameObject g = Active(name);
		// The scripts see a Began touch and then an Ended touch, with no raycast done here.
		if (g != null) Step(2, new Touch { fingerId = 1, position = ScreenPoint(g.transform.position), phase = TouchPhase.Began });
	}

	/// <summary>Holds a touch on the joystick, dx and dy joystick radii from its centre.</summary>
	public void Stick(float dx, float dy)
	{
		GameObject g = Active("Joystick");
		if (g == null) return;
		// Same radius formula as Joystick.Start, so dx and dy are in the stick's own radii.
		float radius = g.GetComponent<Renderer>().bounds.size.x / 2;
		Vector2 to = ScreenPoint(g.transform.position + new Vector3(dx, dy) * radius);
		// A new hold begins at the centre, because Joystick only takes a finger whose Began lies
		// within one radius. A stick already held just moves.
		stick = stick.HasValue ? Moved(stick.Value, to) : new Touch { fingerId = 0, position = ScreenPoint(g.transform.position), phase = TouchPhase.Began };
		Step(1);
		// The second frame moves the finger to the target. Joystick clamps its position to length
		// 1, so "stick 2 0" reads as (1, 0).
		stick = Moved(stick.Value, to);
		Step(1);
	}

	public void Release()
	{
		if (!stick.HasValue) return;
		Touch ended = stick.Value;
		ended.phase = TouchPhase.Ended;
		// Cleared before Step, so the ended touch is sent once and is not appended again.
		stick = null;
		Step(1, ended);
	}

	public void Slide(string name, float value)
	{
		GameObject g = Active(name);
		if (g != null) g.GetComponent<Slider>().value = value;
		Step(1);
	}

	public void Click(string name)
	{
		GameObject g = Active(name);
		// Invokes the listeners directly, with no raycast, unlike Tap.
		if (g != null) g.GetComponent<Button>().onClick.Invoke();
		Step(1);
	}

	public void Width(int pixels)
	{
		Host.SetScreen(pixels, Screen.height);
		Step(1);
	}

	/// <summary>An object's active state, position and its scripts' public fields.</summary>
	public void Show(string name)
	{
		// Searches Host.Objects instead of using Find, so an inactive object can still be shown.
		GameObject g = Host.Objects.FirstOrDefault(o => o.name == name);
		if (g == null) { output.WriteLine("no object " + name); return; }
		output.WriteLine(name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position);
		// Fields declared in Host's assembly are skipped, which leaves the ones the game's scripts
		// declare.
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
			foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType.Assembly != typeof(Host).Assembly))
				output.WriteLine("  " + b.GetType().Name + "." + f.Name + " = " + Describe(f.GetValue(b)));
		Text text = g.GetComponent<Text>();
		if (text != null) output.WriteLine("  text = " + text.text);
	}

	static string Describe(object v)
	{
		// A destroyed or empty Unity reference compares equal to null and prints "none". Arrays
		// recurse, for example "[cloud, cloud]".
		if (v is UnityEngine.Object o) return o == null ? "none" : o.name;
		if (v is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Describe)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	public void Prefs()
	{
		foreach (var p in Host.Prefs) output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1}", p.Key, p.Value));
	}

	/// <summary>Runs one command line; false on quit.</summary>
	public bool Run(string line)
	{
		// A null separator splits on any whitespace, so "  tap   bplay " gives tap and bplay.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		// Parses word i with a dot as the decimal point. A missing word throws
		// IndexOutOfRangeException and a malformed one FormatException, and both are caught below.
		Func<int, float> number = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		try
		{
			switch (w[0])
			{
				case "tap": Tap(w[1]); break;
				case "stick": Stick(number(1), number(2)); break;
				case "release": Release(); break;
				case "slide": Slide(w[1], number(2)); break;
				case "click": Click(w[1]); break;
				case "wait": Wait(number(1)); break;
				// The cast truncates: 800.7 becomes 800.
				case "width": Width((int)number(1)); break;
				case "show": Show(w[1]); break;
				case "prefs": Prefs(); break;
				case "quit": return false;
				default: output.WriteLine("commands: tap NAME, stick DX DY, release, slide NAME VALUE, click NAME, wait SECONDS, width PIXELS, show NAME, prefs, quit"); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			// Echoes the line after "?" and keeps reading commands. Any other exception
			// propagates.
			output.WriteLine("? " + line);
		}
		return true;
	}
}
