// Stand-in for the Unity engine: physics, sound, rendering and legacy GUI components. Nothing is
// simulated: each keeps the values the scripts set, and answers from that state.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float drag;
		public RigidbodyConstraints constraints;
		// The forces and torques added, summed for the host to read.
		public Vector3 force, torque;
		public void AddForce(Vector3 f) { force += f; }
		public void AddRelativeForce(Vector3 f) { force += transform.rotation * f; }
		/// <summary>
		/// The position is ignored, so no torque results, unlike Unity, where a force applied away
		/// from the centre of mass also turns the body.
		/// </summary>
		public void AddForceAtPosition(Vector3 f, Vector3 position) { force += f; }
		/// <summary>
		/// The mode is ignored and every torque is summed alike, while Unity scales it by mass or
		/// time according to the mode.
		/// </summary>
		public void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force) { torque += t; }
	}

	public class Collider : Component { }

	public struct ContactPoint {
		public Vector3 point, normal;
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public struct JointSpring {
		public float spring, damper, targetPosition;
	}

	public struct WheelFrictionCurve {
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct WheelHit {
		public Vector3 point;
		public float forwardSlip, sidewaysSlip;
	}

	public class WheelCollider : Collider {
		public float motorTorque, steerAngle, radius = 0.5f, suspensionDistance;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		// Set by the host where the wheel touches the ground; null while in the air.
		public WheelHit? groundHit;
		public bool GetGroundHit(out WheelHit hit) { hit = groundHit ?? default(WheelHit); return groundHit.HasValue; }
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
		public float emissionRate = 10f;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float volume = 1f;
		// How often the source has been played.
		public int plays;
		public void Play() { plays++; }
		public void PlayOneShot(AudioClip clip) { plays++; }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class Material : Object { }

	public class Renderer : Component {
		public Material sharedMaterial;
		public bool enabled = true;
	}

	public class Mesh : Object {
		public Vector3[] normals = new Vector3[0];
		readonly List<int[]> subMeshes = new List<int[]> { new int[0] };
		/// <summary>
		/// Setting a smaller count leaves the extra submeshes in place, unlike Unity, which removes
		/// them.
		/// </summary>
		public int subMeshCount { get { return subMeshes.Count; } set { while (subMeshes.Count < value) subMeshes.Add(new int[0]); } }
		public int[] GetTriangles(int submesh) { return (int[])subMeshes[submesh].Clone(); }
		public void SetTriangles(int[] triangles, int submesh) { subMeshes[submesh] = (int[])triangles.Clone(); }
	}

	public class MeshFilter : Component {
		public Mesh mesh = new Mesh();
	}

	public class GUITexture : Behaviour {
		// The texture's rectangle on the screen, in pixels.
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		public static void Label(Rect position, string text, GUIStyle style) { Host.Labels.Add(text); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
	/// <summary>
	/// AddComponent here never reads this attribute, unlike Unity, which adds the required
	/// components first.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
