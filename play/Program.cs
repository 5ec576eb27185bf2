// The start: a short host that does the engine's part. It loads a build index, then reads commands,
// one a line, lays out and wires the scene's objects as the missing scene files would, plays the
// mouse, and runs frames of 1/60 s only when told to.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main (string[] args)
	{
		Load (args.Length > 0 ? int.Parse (args [0]) : 1);
		Run (Console.In);
	}

	/// <summary>
	/// Runs the commands: wait, at, add, set, tag, button, down, drag, up, show and load. Blank lines
	/// and lines starting with # are skipped; a line that can't be read is said so and skipped.
	/// </summary>
	public static void Run (TextReader commands)
	{
		for (string line; (line = commands.ReadLine ()) != null;) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words [0].StartsWith ("#"))
				continue;
			try {
				Command (words);
			} catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) {
				Console.WriteLine ("cannot read: " + line);
			}
		}
	}

	static void Command (string[] words)
	{
		switch (words [0] + " " + (words.Length - 1)) {
		case "wait 1":
			for (long frames = (long)Math.Round (Number (words [1]) * 60); frames > 0; frames--)
				Engine.Frame (1 / 60f);
			break;
		case "at 3":
			GameObject.Find (words [1]).transform.position = new Vector2 (Number (words [2]), Number (words [3]));
			break;
		case "at 4":
			GameObject.Find (words [1]).transform.parent = GameObject.Find (words [4]).transform;
			GameObject.Find (words [1]).transform.localPosition = new Vector2 (Number (words [2]), Number (words [3]));
			break;
		case "add 2":
			GameObject.Find (words [1]).AddComponent (ComponentType (words [2]));
			break;
		case "set 4":
			Component component = GameObject.Find (words [1]).GetComponent (ComponentType (words [2])) ?? throw new FormatException ();
			FieldInfo field = component.GetType ().GetField (words [3]) ?? throw new FormatException ();
			field.SetValue (component, field.FieldType == typeof (GameObject) ? GameObject.Find (words [4]) : Convert.ChangeType (words [4], field.FieldType, CultureInfo.InvariantCulture));
			break;
		case "tag 2":
			GameObject.Find (words [1]).tag = words [2];
			break;
		case "button 3":
			tk2dButton button = GameObject.Find (words [1]).GetComponent<tk2dButton> ();
			button.targetObject = GameObject.Find ("Scene" + SceneManager.loaded);
			button.TouchDown = words [2] == "-" ? "" : words [2];
			button.TouchUp = words [3] == "-" ? "" : words [3];
			break;
		case "down 1":
			Engine.Press (GameObject.Find (words [1]));
			break;
		case "drag 2":
			Engine.Drag (new Vector2 (Number (words [1]), Number (words [2])));
			break;
		case "up 0":
			Engine.Release ();
			break;
		case "show 1":
			Console.WriteLine (Show (GameObject.Find (words [1])));
			break;
		case "load 1":
			Load (int.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		default:
			throw new FormatException ();
		}
	}

	static void Load (int index)
	{
		SceneManager.LoadScene (index);
		Engine.EndFrame ();
	}

	static float Number (string word)
	{
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static Type ComponentType (string name)
	{
		Type type = typeof (Program).Assembly.GetType (name) ?? typeof (Program).Assembly.GetType ("UnityEngine." + name);
		return type != null && typeof (Component).IsAssignableFrom (type) ? type : throw new FormatException ();
	}

	static string Show (GameObject go)
	{
		Transform t = go.transform;
		string line = string.Format (CultureInfo.InvariantCulture, "{0}: position {1} local {2} rotation {3:0.###} scale {4} {5} alpha {6:0.###}",
			go.name, t.position, t.localPosition, t.localRotation.eulerAngles.z, t.localScale, go.activeSelf ? "active" : "inactive", (go.components.Find (c => c is tk2dSprite) is tk2dSprite sprite ? sprite.color : go.GetComponent<SpriteRenderer> ().color).a);
		foreach (Component c in go.components.ToArray ()) {
			if (c is ParticleSystem particles)
				line += " ParticleSystem" + (particles.isPlaying ? " playing" : " stopped");
			else if (c is AudioSource audio)
				line += " AudioSource" + (audio.isPlaying ? " playing" : " stopped");
			else if (c is Behaviour b)
				line += " " + c.GetType ().Name + (b.enabled ? " on" : " off");
		}
		return line;
	}
}
