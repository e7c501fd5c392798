// Stand-in of the Unity 4 engine (UnityEngine): the built-in components and the physics
// queries. Bodies and wheels hold their values; the host sets rpm and positions, as the physics
// engine would. Raycasts test the colliders' boxes.
using System;
using System.Linq;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
		}
	}

	public class Material : Object {
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Light : Behaviour {
		public float intensity = 1f;
	}

	public class AudioSource : Behaviour {
		bool playing;

		public bool isPlaying { get { return playing && enabled; } }

		public void Play () {
			playing = true;
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;

		public bool HitTest (Vector2 screenPosition) {
			return pixelInset.Contains (screenPosition);
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public int fontSize;
	}

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
		public bool freezeRotation;
		public Vector3 velocity;
	}

	// An axis-aligned box of this size around the object's position.
	public class Collider : Component {
		public Vector3 size = Vector3.one;
	}

	public struct WheelFrictionCurve {
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public class WheelCollider : Collider {
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public WheelFrictionCurve forwardFriction;
		public WheelFrictionCurve sidewaysFriction;
	}

	public class Collision {
		public Collision (GameObject gameObject) {
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		// The nearest box the ray enters within distance; a box that holds the origin is passed
		// over, and wheels are not boxes.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
				Collider box = o.GetComponent<Collider> ();
				if (box == null || box is WheelCollider) continue;
				float t = Enter (origin, direction, o.transform.position - box.size * 0.5f, o.transform.position + box.size * 0.5f);
				if (t > 0 && t <= distance && t < hitInfo.distance) {
					hitInfo = new RaycastHit { point = origin + direction * t, distance = t, collider = box };
				}
			}
			return hitInfo.collider != null;
		}

		static float Enter (Vector3 o, Vector3 d, Vector3 min, Vector3 max) {
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (ds[i] == 0) {
					if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
					continue;
				}
				float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			return near <= far ? near : -1;
		}
	}
}
