// Stand-in for the Unity engine: objects, components and behaviours, kept in the host's scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj) { Host.Destroy(obj); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = Host.Copy(source);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Activate(copy);
			if (original is Component) return copy.GetComponent(original.GetType());
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject go in Host.Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t) return t;
			return null;
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object obj) { return obj != null; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		/// <summary>
		/// Any string is accepted as a tag, and an unknown tag simply finds nothing, whereas Unity
		/// throws when an undefined tag is set or searched for.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { owner = this };
			components.Add(transform);
			Host.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (active == value) return;
			active = value;
			if (value) Host.Activate(this); else Host.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>
		/// Only the instance is made: this call runs neither Awake nor OnEnable and ignores
		/// RequireComponent, whereas Unity runs both at once on an active object and adds the
		/// required components.
		/// </summary>
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public bool CompareTag(string t) { return tag == t; }

		// Finds an active object by name or by path ("/Root/Child" from a root, "Parent/Child" anywhere).
		public static GameObject Find(string path) {
			bool fromRoot = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in Host.Objects()) {
				if (!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == parts[i]) { t = t.parent; i--; }
				if (i < 0 && (!fromRoot || t == null)) return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string t) { return FindGameObjectsWithTag(t).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string t) {
			return Host.Objects().Where(go => go.activeInHierarchy && go.tag == t).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public bool CompareTag(string t) { return owner.tag == t; }
		// Calls the method on every script of the object, as the engine's messages do.
		public void SendMessage(string methodName, SendMessageOptions options) { Host.Send(owner, methodName, null); }
	}

	/// <summary>
	/// SendMessage here never reads the option it is given, while Unity reports an error under
	/// RequireReceiver when no script has the method.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (!(this is MonoBehaviour mb) || !mb.awoken || !gameObject.activeInHierarchy) return;
				mb.onEnabled = value;
				Host.Send(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, onEnabled;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) {
			MethodInfo m = Host.Message(GetType(), methodName);
			return Host.StartCoroutine(this, (IEnumerator)m.Invoke(this, null));
		}
		public void StopCoroutine(IEnumerator routine) { Host.StopCoroutine(routine); }
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position; Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// Rotates about an axis given in the object's own space.
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }

		// Enumerates the children, as the host reads a hierarchy.
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public int GetSiblingIndex() {
			if (parentTransform != null) return parentTransform.children.IndexOf(this);
			return Host.Objects().Where(go => go.transform.parent == null).ToList().IndexOf(gameObject);
		}
	}
}
