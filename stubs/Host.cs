// Not Unity's: the small host-facing part of the engine stand-in. The host (the example program, or a
// test) registers scene builders, sets the screen, the touches and the preferences file, and steps frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>What a player would notice: scene loads, objects shown and hidden, clips played, texts, services.</summary>
		public static event Action<Object, string> Noticed;

		internal static void Notice(Object source, string what) { if (!Scene.building) Noticed?.Invoke(source, what); }

		/// <summary>The builder makes the scene's objects with new GameObject; Awake runs once all exist.</summary>
		public static void Register(int index, Action build) { Scene.builders[index] = build; }

		/// <summary>Keeps an object out of the scene, as a prefab for Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			Scene.roots.Remove(go);
			return go;
		}

		/// <summary>A fresh start: no scene, time 0, the preferences read from the file, a seeded Random.</summary>
		public static void Start(string prefsFile, int seed)
		{
			foreach (GameObject g in Scene.roots.ToList()) Scene.Kill(g);
			Scene.doomed.Clear();
			Application.pending = -1;
			Scene.routines.Clear();
			Scene.invokes.Clear();
			Time.now = Time.fixedNow = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			AudioListener.pause = false;
			AudioListener.volume = 1;
			PlayerPrefs.Load(prefsFile);
			Random.source = new System.Random(seed);
		}

		/// <summary>Loads a registered scene now.</summary>
		public static void Load(int index) { Scene.Load(index); }

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>The touches that the following frames see.</summary>
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		/// <summary>Runs one frame of the given length of real time.</summary>
		public static void Step(float seconds) { Scene.Step(seconds); }

		/// <summary>Every object of the scene, active or not.</summary>
		public static IEnumerable<GameObject> Objects { get { return Scene.All(); } }

		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }
	}
}
