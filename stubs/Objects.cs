// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform,
// with the messages Unity sends them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => !(o is null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => a ? ReferenceEquals (a, b) : !b;
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => other is Object o && this == o;
		public override int GetHashCode () => base.GetHashCode ();

		public static T FindObjectOfType<T> () {
			foreach (GameObject go in PlayerLoop.objects.ToList ()) {
				T found = go.activeInHierarchy ? go.GetComponent<T> () : default;
				if (found != null) {
					return found;
				}
			}
			return default;
		}

		/// <summary>Destroys a GameObject with its children; the game destroys no single component.</summary>
		public static void Destroy (Object o) {
			// Unlike Unity, which destroys at the end of the frame, this takes effect at once; and
			// a Component passed here matches no object, so nothing happens, where Unity would
			// remove that component.
			GameObject go = o as GameObject;
			if (go && go.activeInHierarchy) {
				PlayerLoop.activate (go, false);
			}
			foreach (GameObject part in PlayerLoop.objects.Where (part => part.isPartOf (go)).ToList ()) {
				part.destroyed = true;
				PlayerLoop.objects.Remove (part);
				part.components.ForEach (c => c.destroyed = true);
			}
		}

		public static void DontDestroyOnLoad (Object o) {
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			go.keep = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			PlayerLoop.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal bool isPartOf (GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.isPartOf (root));

		public void SetActive (bool value) {
			if (active == value) {
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) {
				PlayerLoop.activate (this, value);
			}
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public T GetComponentInParent<T> () {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.GetComponent<T> ();
				if (found != null) {
					return found;
				}
			}
			return default;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			if (component is Behaviour behaviour && !PlayerLoop.building && activeInHierarchy) {
				PlayerLoop.wake (behaviour);
			}
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag) => PlayerLoop.objects.FirstOrDefault (go => go.tag == tag && go.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		internal bool awoken, started;
		bool isEnabled = true;

		public bool enabled {
			get => isEnabled;
			set {
				if (isEnabled != value) {
					isEnabled = value;
					if (awoken && gameObject.activeInHierarchy) {
						PlayerLoop.send (this, value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) => PlayerLoop.invoke (this, methodName, time);

		public static void print (object message) => Debug.Log (message);
	}

	/// <summary>
	/// Keeps its world position and rotation; children don't follow their parent, which only orders the hierarchy.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value);
		}

		/// <summary>
		/// Unlike Unity, where it is relative to the parent, the local rotation here is the world
		/// rotation, as are localEulerAngles.
		/// </summary>
		public Quaternion localRotation {
			get => rotation;
			set => rotation = value;
		}

		public Vector3 localEulerAngles {
			get => eulerAngles;
			set => eulerAngles = value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt (Vector3 target) {
			Vector3 d = target - position;
			if (d.magnitude > 0) {
				rotation = Quaternion.Euler (-MathF.Asin (d.y / d.magnitude) * Mathf.Rad2Deg, MathF.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
			}
		}

		public void LookAt (Transform target) => LookAt (target.position);
	}
}
