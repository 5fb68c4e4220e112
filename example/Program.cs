/*
 * Drives the game from the console. Main registers the scene builders, loads MainMenu, then hands
 * each input line to run until input ends or a quit line arrives. run splits a line on spaces and
 * dispatches on its first word. Commands reach the game through PlayerLoop.objects or through
 * reflection: tap calls a public method and set writes a field, or queues the value in
 * Scenes.inspector for the next build. Any exception a command throws is caught and its message
 * printed, so a bad line never ends the loop.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds the scenes, runs the frames and takes a player's commands, one a line.
/// </summary>
public static class Program {

	public static void Main () {
		Scenes.registerAll ();
		run ("load MainMenu");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (!run (line)) {
				return;
			}
		}
		// Reached only when input runs out; a quit line has already returned above, so
		// PlayerLoop.Quit is called once either way.
		run ("quit");
	}

	/// <summary>Carries out one command; false once the game has quit.</summary>
	public static bool run (string line) {
		// Empty entries are dropped, so runs of spaces make no empty words, and a blank line gives
		// no words at all, which reaches the null case.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault ()) {
			case null:
				break;
			case "load":
				SceneManager.LoadScene (words [1]);
				// LoadScene only records the scene as pending; this one 1/60 s frame carries out
				// the load before the next command is read.
				PlayerLoop.Step (1 / 60f);
				break;
			case "tap":
				// Every word after the target joins back into one value, so "tap
				// DialogScript.showDialog hi there" passes "hi there"; with no more words, value
				// is null and a method with no parameters is looked for.
				tap (words [1], words.Length > 2 ? string.Join (" ", words.Skip (2)) : null);
				break;
			case "set":
				set (words [1], string.Join (" ", words.Skip (2)));
				break;
			case "wait":
				PlayerLoop.Run (number (words [1]));
				break;
			case "kill":
				kill (words.Length > 1 ? int.Parse (words [1]) : 1);
				break;
			case "hurt":
				find ("player").GetComponent<vp_DamageHandler> ().CurrentHealth -= number (words [1]);
				break;
			case "mouse":
				// The axes hold for exactly one 1/60 s frame and are then cleared, so GetAxis
				// reads 0 again from the next frame.
				Input.axes ["Mouse X"] = number (words [1]);
				Input.axes ["Mouse Y"] = number (words [2]);
				PlayerLoop.Step (1 / 60f);
				Input.axes.Clear ();
				break;
			case "move":
				find (words [1]).transform.position = new Vector3 (number (words [2]), number (words [3]), number (words [4]));
				break;
			case "show":
				show ();
				break;
			case "inspect":
				inspect (find (words [1]));
				break;
			case "quit":
				PlayerLoop.Quit ();
				return false;
			default:
				Console.WriteLine ("No command " + words [0]);
				break;
			}
		} catch (Exception e) {
			// Method.Invoke in tap wraps what the method throws in a TargetInvocationException;
			// GetBaseException reaches the innermost one so its own message is printed.
			Console.WriteLine (e.GetBaseException ().Message);
		}
		return true;
	}

	static float number (string word) => float.Parse (word, CultureInfo.InvariantCulture);

	/// <summary>An object of the scene by name, active or not.</summary>
	public static GameObject find (string name) {
		return PlayerLoop.objects.FirstOrDefault (go => go.name == name) ?? throw new ArgumentException ("Nothing named " + name + " here");
	}

	static Component active (string type) {
		// Matches the class name without namespace, on active objects only; null when none, which
		// tap treats as an error and set as a cue to queue.
		return PlayerLoop.objects.Where (go => go.activeInHierarchy).SelectMany (go => go.GetComponents<Component> ()).FirstOrDefault (c => c.GetType ().Name == type);
	}

	// What a button, trigger or animation event does: a public method of the active component of that type.
	static void tap (string target, string value) {
		string[] parts = target.Split ('.');
		Component component = active (parts [0]) ?? throw new ArgumentException ("No active " + parts [0] + " here");
		// Overloads are told apart only by parameter count, zero without a value and one with it;
		// the first match in reflection order is invoked.
		MethodInfo method = component.GetType ().GetMethods ().FirstOrDefault (m => m.Name == parts [1] && m.GetParameters ().Length == (value == null ? 0 : 1))
			?? throw new ArgumentException ("No method " + target + " here");
		method.Invoke (component, value == null ? null : new object[] { Convert.ChangeType (value, method.GetParameters () [0].ParameterType, CultureInfo.InvariantCulture) });
	}

	// What the inspector or an earlier scene sets: a public field of the active component, or a static field;
	// a type with nothing active here takes the value when its scene loads.
	static void set (string target, string value) {
		string[] parts = target.Split ('.');
		Component component = active (parts [0]);
		// With nothing active, the word is read as a type name in the game's assembly, so static
		// fields can be set and instance fields queued.
		Type type = component?.GetType () ?? typeof (GameConstants).Assembly.GetType (parts [0]);
		FieldInfo field = type?.GetField (parts [1]) ?? throw new ArgumentException ("Nothing named " + target + " here");
		object converted = Convert.ChangeType (value, field.FieldType, CultureInfo.InvariantCulture);
		// A static field takes the value at once with a null instance; an instance field with no
		// active component waits in Scenes.inspector, so "set Timer.timeLeft 60" in the menu
		// reaches the Timer GamePlay builds.
		if (field.IsStatic || component) {
			field.SetValue (component, converted);
		} else {
			Scenes.inspector.Add ((field, converted));
			Console.WriteLine (target + " set for the next load");
		}
	}

	/// <summary>A fatal hit from the player's gun on that many living enemies of the shown mission.</summary>
	public static void kill (int count) {
		// Only active objects with EnemyAI and health above zero count, so inactive mission areas
		// and dead enemies are skipped; ToList fixes the selection before any health changes.
		foreach (vp_DamageHandler enemy in PlayerLoop.objects.Where (go => go.activeInHierarchy && go.GetComponent<EnemyAI> ())
			.Select (go => go.GetComponent<vp_DamageHandler> ()).Where (health => health.CurrentHealth > 0).Take (count).ToList ()) {
			enemy.CurrentHealth = 0;
			Console.WriteLine ("Hit " + enemy.name);
		}
	}

	static void show () {
		Console.WriteLine ("Scene " + SceneManager.GetActiveScene ().name + ", time scale " + format (Time.timeScale));
		foreach (GameObject go in PlayerLoop.objects.Where (go => go.activeInHierarchy)) {
			if (go.GetComponent<Text> ()) {
				Console.WriteLine ("  " + go.name + ": " + go.GetComponent<Text> ().text);
			} else if (go.GetComponent<Slider> ()) {
				Console.WriteLine ("  " + go.name + ": " + format (go.GetComponent<Slider> ().value));
			} else if (go.GetComponent<Image> ()) {
				Color color = go.GetComponent<Image> ().color;
				Console.WriteLine ("  " + go.name + (color.a < 1 ? ", alpha " + format (color.a) : ""));
			}
		}
		PlayerLoop.DrawGizmos ();
	}

	static void inspect (GameObject go) {
		Console.WriteLine (go.name + (go.activeInHierarchy ? " active" : " inactive") + ", position " + go.transform.position
			+ ", angles " + go.transform.eulerAngles + ", scale " + go.transform.localScale);
		foreach (Component component in go.GetComponents<Component> ().Where (c => !(c is Transform))) {
			Console.WriteLine ("  " + component.GetType ().Name + (component is Behaviour b && !b.enabled ? " (disabled)" : ""));
			foreach (FieldInfo field in component.GetType ().GetFields ().Where (f => f.Name != "name")) {
				Console.WriteLine ("    " + field.Name + " = " + format (field.GetValue (component)));
			}
		}
	}

	static string format (object value) {
		switch (value) {
		case null:
			return "none";
		case UnityEngine.Object o:
			return o ? o.name : "none";
		// Must stay ahead of the IEnumerable case, or a string would print as a list of its
		// characters.
		case string text:
			return text;
		case float f:
			return f.ToString ("0.##", CultureInfo.InvariantCulture);
		case IEnumerable list:
			return "[" + string.Join (", ", list.Cast<object> ().Select (format)) + "]";
		default:
			return Convert.ToString (value, CultureInfo.InvariantCulture);
		}
	}
}
