// Stand-in for the Unity engine: the UI components and events the scripts use.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
		public int fontSize = 14;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Slider : Behaviour {
		float current;
		public float minValue = 0f, maxValue = 1f;
		public Slider.SliderEvent onValueChanged = new Slider.SliderEvent();
		// The value is kept between minValue and maxValue; a change raises onValueChanged.
		public float value {
			get { return current; }
			set {
				float v = value < minValue ? minValue : value > maxValue ? maxValue : value;
				if (current == v) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
		public class SliderEvent : UnityEvent<float> { }
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0> {
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.SceneManagement {

	// Imported by three scripts; nothing in it is used.
	public struct Scene { }
}
