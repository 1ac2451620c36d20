// Stand-in for the Unity engine's UI and events: texts, sliders and buttons hold their state and call
// the listeners that the scene wires, as Unity's inspector does. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}

	public class UnityEvent<T0>
	{
		private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		private string value = "";
		public Color color = Color.white;

		public string text
		{
			get { return value; }
			set { if (this.value == value) return; this.value = value; Host.Notice(this, gameObject.name + ": " + value); }
		}
	}

	/// <summary>Runs from 0 to 1.</summary>
	public class Slider : Component
	{
		private float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		public float value
		{
			get { return current; }
			set { float v = Mathf.Clamp01(value); if (v == current) return; current = v; onValueChanged.Invoke(v); }
		}

		public float normalizedValue { get { return value; } set { this.value = value; } }
	}

	public class Button : Component
	{
		public UnityEvent onClick = new UnityEvent();
	}
}
