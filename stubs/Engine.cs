// Stand-in for Unity's engine services and built-in components: time, preferences, application, scenes,
// screen, logging, gizmos, audio, animation, physics and rendering, as far as the game calls them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	/// <summary>The axes the host sets for a frame, such as the mouse's movement ("Mouse X", "Mouse Y").</summary>
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static float GetAxis (string name) => axes.TryGetValue (name, out float value) ? value : 0;
	}

	/// <summary>Keeps its ints in a file of the working folder, read back at first use.</summary>
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, int> saved;

		internal static Dictionary<string, int> values {
			// Unity keeps preferences in the platform's own storage; here each is a key=value
			// line, read on first use and written back only by Save.
			get => saved ??= File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
			set => saved = value;
		}

		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out int value) ? value : defaultValue;
		public static void SetInt (string key, int value) => values [key] = value;
		public static void Save () => File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
	}

	public static class Application {
		/// <summary>
		/// Prints the URL where Unity would open it in a browser.
		/// </summary>
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL: " + url);
		public static void LoadLevel (string name) => SceneManagement.SceneManager.LoadScene (name);
	}

	public enum ScreenOrientation { LandscapeLeft, Landscape = LandscapeLeft }

	public static class Screen {
		public static ScreenOrientation orientation;
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
		/// <summary>
		/// Draws nothing, where Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Gizmos {
		public static void DrawIcon (Vector3 center, string name, bool allowScaling) => Console.WriteLine ("Gizmo " + name + " at " + center);
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;

		/// <summary>
		/// Plays nothing, unlike Unity's AudioSource.Play.
		/// </summary>
		public void Play () {
		}
	}

	public class AudioListener : Behaviour {
	}

	public enum AvatarIKGoal { LeftHand, RightHand }

	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public readonly Dictionary<AvatarIKGoal, (float weight, Vector3 position)> ikGoals = new Dictionary<AvatarIKGoal, (float, Vector3)> ();

		public void SetBool (string name, bool value) => bools [name] = value;
		public void SetIKPositionWeight (AvatarIKGoal goal, float value) => ikGoals [goal] = (value, ikGoals.GetValueOrDefault (goal).position);
		public void SetIKPosition (AvatarIKGoal goal, Vector3 position) => ikGoals [goal] = (ikGoals.GetValueOrDefault (goal).weight, position);
	}

	public class Rigidbody : Component {
		public bool isKinematic, freezeRotation;
	}

	/// <summary>A sphere round its object.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class Collision {
		public readonly GameObject gameObject;

		public Collision (GameObject other) {
			gameObject = other;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		/// <summary>The nearest collider the ray passes within, leaving out any it starts inside.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 dir = direction * (1 / direction.magnitude);
			foreach (Collider c in PlayerLoop.objects.Where (go => go.activeInHierarchy).Select (go => go.GetComponent<Collider> ()).Where (c => c)) {
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot (toCentre, dir), apart = toCentre.magnitude;
				float offSquared = apart * apart - along * along;
				if (apart <= c.radius || along < 0 || offSquared > c.radius * c.radius) {
					continue;
				}
				float distance = along - MathF.Sqrt (c.radius * c.radius - offSquared);
				if (distance <= maxDistance && distance < hitInfo.distance) {
					hitInfo = new RaycastHit { collider = c, distance = distance };
				}
			}
			return hitInfo.collider;
		}
	}

	public class Material : Object {
	}

	public class Sprite : Object {
	}

	public class MeshRenderer : Component {
		public Material[] materials = new Material[0];
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		/// <summary>Loads at the start of the next frame.</summary>
		public static void LoadScene (string sceneName) => PlayerLoop.pendingScene = sceneName;
		public static Scene GetActiveScene () => new Scene { name = PlayerLoop.sceneName };
	}
}
