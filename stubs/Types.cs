// Stand-in for Unity's value types, input, time, sound, physics components and services: not Unity,
// only the members that the scripts and the host use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0f, 0f, 0f); }
		}

		public static Vector3 forward {
			get { return new Vector3 (0f, 0f, 1f); }
		}

		public float sqrMagnitude {
			get { return x * x + y * y + z * z; }
		}

		public void Normalize () {
			float length = (float) Math.Sqrt (sqrMagnitude);
			if (length > 0f)
				this = this * (1f / length);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1f }; }
		}
	}

	public static class Mathf {

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random {

		static System.Random random = new System.Random ();

		/// <summary>
		/// A random point inside the sphere of radius 1.
		/// </summary>
		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do
					v = new Vector3 ((float) random.NextDouble () * 2f - 1f, (float) random.NextDouble () * 2f - 1f, (float) random.NextDouble () * 2f - 1f);
				while (v.sqrMagnitude > 1f);
				return v;
			}
		}
	}

	public static class Time {

		/// <summary>
		/// Scaled time of this step, set by the player loop.
		/// </summary>
		static public float deltaTime = Engine.step;
		static public float timeScale = 1f;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {

		/// <summary>
		/// The device's tilt, set by the host; x is sideways, -1 to 1.
		/// </summary>
		static public Vector3 acceleration;

		public static bool GetKeyDown (KeyCode key) {
			return Engine.keyDown == key;
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Application {

		public static int loadedLevel { get; private set; }

		public static void LoadLevel (int index) {
			loadedLevel = index;
			Engine.Load (index);
		}

		public static void Quit () {
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the current folder, read on first use and written on each set, so
	/// that it lasts from one run of the program to the next.
	/// </summary>
	public static class PlayerPrefs {

		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null)
					values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
				return values;
			}
		}

		public static int GetInt (string key) {
			return GetInt (key, 0);
		}

		public static int GetInt (string key, int defaultValue) {
			return Values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Values [key] = value;
			File.WriteAllLines (file, Values.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			Values.Clear ();
			File.Delete (file);
		}
	}

	public static class Resources {

		/// <summary>
		/// A blank placeholder, outside the scene, named after the asset: the art is not here.
		/// </summary>
		public static Object Load (string path) {
			GameObject placeholder = new GameObject (path.Substring (path.LastIndexOf ('/') + 1));
			Engine.objects.Remove (placeholder);
			return placeholder;
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A box, centred on its object's position.
	/// </summary>
	public class Collider : Component {

		public Vector3 size;
		public bool isTrigger;
	}

	public class Collision {

		public GameObject gameObject;

		internal Collision (GameObject other) {
			gameObject = other;
		}
	}

	public class Rigidbody : Component {

		public Vector3 centerOfMass;
	}

	public class Animator : Component {
	}

	public struct RaycastHit {
	}

	public class AudioClip : Object {
	}

	public static class AudioListener {

		static public float volume = 1f;
	}

	/// <summary>
	/// Makes no sound: it keeps and prints what it was told.
	/// </summary>
	public class AudioSource : Component {

		public float pitch = 1f;
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Console.WriteLine ("sound: " + gameObject.name + " plays");
		}

		public void Stop () {
			isPlaying = false;
			Console.WriteLine ("sound: " + gameObject.name + " stops");
		}

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("sound: " + gameObject.name + " plays " + clip.name);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text = "";
	}

	public class Slider : Component {
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		/// <summary>
		/// The host's scene builder, which Application.LoadLevel calls with the scene's index.
		/// </summary>
		static public Action<int> sceneLoaded;
	}
}
