using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene would hold them. Each test class starts from an empty scene with
/// no stored preferences.
/// </summary>
public abstract class Scene {

	protected Scene() { Host.Reset(); Host.SceneBuilder = null; }

	protected static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true) {
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	protected static T Add<T>(GameObject go, Action<T> wire = null) where T : Component {
		T c = go.AddComponent<T>();
		wire?.Invoke(c);
		return c;
	}

	protected static T On<T>(string name, Action<T> wire = null) where T : Component {
		return Add(Obj(name), wire);
	}

	/// <summary>
	/// Wires a script's empty inspector fields as its scene would: each GameObject field gets an
	/// object of that name, inactive, each component field an active object holding one.
	/// </summary>
	protected static T Fill<T>(T script) where T : Component {
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(script) is UnityEngine.Object o && o != null) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, Obj(f.Name, active: false));
			else if (f.FieldType == typeof(Transform)) f.SetValue(script, Obj(f.Name).transform);
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && !typeof(MonoBehaviour).IsAssignableFrom(f.FieldType))
				f.SetValue(script, Obj(f.Name).AddComponent(f.FieldType));
		}
		return script;
	}

	protected static T Wired<T>(string name = null) where T : Component {
		return Fill(Obj(name ?? typeof(T).Name).AddComponent<T>());
	}

	protected static string TextOf(Component script, string field) {
		return ((UnityEngine.UI.Text)script.GetType().GetField(field).GetValue(script)).text;
	}
}
