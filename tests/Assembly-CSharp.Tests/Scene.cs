using System;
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
}
