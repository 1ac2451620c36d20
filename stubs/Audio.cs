// Stand-in for the Unity engine's audio: no sound is made. A source plays for its clip's length on a
// clock that stops while the listener is paused.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds.</summary>
		public float length;
		/// <summary>Not Unity's: the scene names a blank clip and gives its length.</summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
		internal static double clock;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool ignoreListenerVolume;
		private double start = double.NaN;

		public bool isPlaying { get { return clip != null && AudioListener.clock < start + clip.length; } }

		public void Play() { PlayDelayed(0); }

		public void PlayDelayed(float delay)
		{
			if (clip == null) return;
			start = AudioListener.clock + delay;
			Host.Notice(this, "plays " + clip.name);
		}

		public void PlayOneShot(AudioClip clip) { if (clip != null) Host.Notice(this, "plays " + clip.name); }
		public void Stop() { start = double.NaN; }
	}
}
