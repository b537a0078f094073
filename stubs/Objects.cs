// Stand-in for Unity's scene objects (Object, GameObject, Component, MonoBehaviour, Transform):
// not Unity, only the members that the scripts and the host use.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>
		/// A new object of the original's name at the position, in the loaded scene.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removes a GameObject from the scene at the end of the step.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.Destroy (obj, 0f);
		}

		/// <summary>
		/// Removes a GameObject from the scene after t seconds of scaled time.
		/// </summary>
		public static void Destroy (Object obj, float t) {
			Engine.Destroy (obj, t);
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;
		bool active = true;

		/// <summary>
		/// A new active object in the loaded scene.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return (T) GetComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			return components.Find (c => type.IsInstanceOfType (c));
		}

		/// <summary>
		/// The first active object of the scene with that tag, or null.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (go => go.activeInHierarchy && go.CompareTag (tag));
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (Type type) {
			return gameObject.GetComponent (type);
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		/// <summary>
		/// Runs the named IEnumerator method to its first yield, then goes on with it each step.
		/// </summary>
		public void StartCoroutine (string methodName) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.StartRoutine (this, methodName, (System.Collections.IEnumerator) m.Invoke (this, null));
		}

		public void StopCoroutine (string methodName) {
			Engine.StopRoutine (this, methodName);
		}
	}

	/// <summary>
	/// Position through the parent; no rotation is applied, so local and world directions agree.
	/// </summary>
	public class Transform : Component {

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate (Vector3 translation) {
			localPosition = localPosition + translation;
		}

		public Transform GetChild (int index) {
			return children [index];
		}
	}
}
