// Stand-in of the Unity 4 engine (UnityEngine): objects, components and transforms.
// Only the members that the game's scripts and the host call; no renderer, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// Unity's null rule: a destroyed object equals null and tests false.
		internal virtual bool gone { get { return destroyed; } }

		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.gone;
			bool bNull = (object)b == null || b.gone;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && gone; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		internal Object Clone () { return (Object)MemberwiseClone (); }

		public static void Destroy (Object obj) {
			Destroy (obj, 0f);
		}
		public static void Destroy (Object obj, float t) {
			Engine.destroys.Add (new KeyValuePair<Object, double> (obj, Engine.clock + t));
		}

		// Copies the object with its children and components; references inside the copy to
		// parts of the original point at the copied parts.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = source.Copy (null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object part in map.Values.ToList ()) {
				if (part is Component) Engine.Remap ((Component)part, map);
			}
			copy.transform.rotation = rotation;
			copy.transform.position = position;
			foreach (Object part in map.Values.ToList ()) {
				if (part is MonoBehaviour && ((MonoBehaviour)part).gameObject.activeInHierarchy) Engine.Call (part, "Awake");
			}
			return map[original];
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		bool active = true;
		internal bool inScene;
		internal List<Component> components = new List<Component> ();
		Transform myTransform;

		public GameObject (string name) {
			this.name = name;
			myTransform = AddComponent<Transform> ();
			if (!Engine.building) {
				inScene = true;
				Engine.objects.Add (this);
			}
		}

		public Transform transform { get { return myTransform; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag in this stub. Unity also calls OnEnable or OnDisable on the object's
		/// enabled scripts, and Awake on scripts being activated for the first time.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.FirstOrDefault (c => c is T);
		}
		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}
		/// <summary>
		/// Collects components from every descendant, active or not. Unity's
		/// GetComponentsInChildren without arguments skips inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			return GetComponents<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}
		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}
		// Unity 4's AddComponent by class name.
		public Component AddComponent (string className) {
			return AddComponent (Engine.FindType (className));
		}
		Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.owner = this;
			c.name = name;
			components.Add (c);
			if (inScene && c is MonoBehaviour && activeInHierarchy) Engine.Call (c, "Awake");
			return c;
		}

		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToList ()) {
				if (c is MonoBehaviour) Engine.Call (c, methodName, value);
			}
		}

		/// <summary>
		/// Matches the name only; Unity's GameObject.Find also accepts a path of names joined by
		/// slashes.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component part = (Component)c.Clone ();
				part.owner = copy;
				if (part is MonoBehaviour) ((MonoBehaviour)part).started = false;
				copy.components.Add (part);
				map[c] = part;
			}
			foreach (Transform child in transform.children) child.gameObject.Copy (copy.transform, map);
			return copy;
		}

		internal void Remove () {
			destroyed = true;
			Engine.objects.Remove (this);
			foreach (Transform child in transform.children.ToList ()) child.gameObject.Remove ();
			transform.parent = null;
		}
	}

	public class Component : Object {
		internal GameObject owner;

		internal override bool gone { get { return destroyed || owner.destroyed; } }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component {
			return owner.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Engine.Routine { owner = this, body = routine });
		}
	}

	public class Transform : Component {
		Vector3 myPosition;
		Quaternion myRotation = Quaternion.identity;
		Transform myParent;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return myParent; }
			set {
				if (myParent != null) myParent.children.Remove (this);
				myParent = value;
				if (value != null) value.children.Add (this);
			}
		}

		// Moving or turning a transform carries its children along.
		public Vector3 position {
			get { return myPosition; }
			set { Carry (Quaternion.identity, myPosition, value - myPosition); }
		}
		public Quaternion rotation {
			get { return myRotation; }
			set { Carry (value * Quaternion.Inverse (myRotation), myPosition, Vector3.zero); }
		}
		public Vector3 eulerAngles {
			get { return myRotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}
		public Vector3 localEulerAngles {
			get { return (Quaternion.Inverse (parentRotation) * myRotation).eulerAngles; }
			set { rotation = parentRotation * Quaternion.Euler (value); }
		}
		public Vector3 up { get { return myRotation * Vector3.up; } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		Quaternion parentRotation { get { return myParent == null ? Quaternion.identity : myParent.myRotation; } }

		public void Rotate (Vector3 eulerAngles) {
			rotation = myRotation * Quaternion.Euler (eulerAngles);
		}
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}

		void Carry (Quaternion turn, Vector3 pivot, Vector3 shift) {
			myPosition = pivot + turn * (myPosition - pivot) + shift;
			myRotation = (turn * myRotation).normalized;
			foreach (Transform child in children) child.Carry (turn, pivot, shift);
		}
	}
}
