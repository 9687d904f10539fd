// The start: does Unity's part for the game's scripts on the stand-in engine. Boots scene 0, runs frames,
// feeds the input that a script of commands asks for and prints what happens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player
{
	/// <summary>
	/// Reads "--prefs &lt;path&gt;" and "--seed &lt;int&gt;" in any order, and takes any other
	/// argument as the command script. A later bare argument replaces an earlier one.
	/// </summary>
	public static int Main(string[] args)
	{
		string prefs = null, script = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[++i]));
			else script = args[i];
		}
		if (prefs == null)
		{
			// Without --prefs, each run gets a new file name in the temp folder, so the game
			// starts from an empty profile.
			prefs = Path.Combine(Path.GetTempPath(), "eltaro-" + Guid.NewGuid().ToString("N") + ".prefs");
			Engine.Print("[player] fresh profile " + prefs);
		}
		// With no script path, commands are read from standard input line by line.
		TextReader input = script == null ? Console.In : new StreamReader(script);
		Run(prefs, input);
		Environment.Exit(0);
		return 0;
	}

	// Runs the game from scene 0 on the given profile, command by command, until the input ends or the game quits.
	public static void Run(string prefsFile, TextReader input)
	{
		// The profile, the scene builder and boot must come before any command, because commands
		// step frames of the booted game.
		Start(prefsFile);
		string line;
		while (!Engine.Quitting && (line = input.ReadLine()) != null) Command(line);
		End();
	}

	public static void Start(string prefsFile)
	{
		PlayerPrefs.path = prefsFile;
		// The path is set first so that Reload reads this profile's file.
		PlayerPrefs.Reload();
		// The builder is set before Boot, so scene 0 and every later load print the scene's name
		// and are built through SceneLoader.
		Engine.SceneBuilder = index =>
		{
			Engine.Print("[scene] " + (GameManager.SceneState)index);
			SceneLoader.Build(index);
		};
		Engine.Boot();
	}

	public static void End()
	{
		Engine.Shutdown();
		Engine.Print("[end]");
	}

	public static void Command(string line)
	{
		line = line.Trim();
		// Blank lines and lines starting with "#" are skipped. After the game starts quitting,
		// every remaining command is dropped.
		if (line.Length == 0 || line.StartsWith("#") || Engine.Quitting) return;
		Engine.Print("> " + line);
		// Splits only at the first space, so a tap or show target can be a name that contains
		// spaces.
		string[] word = line.Split(new[] { ' ' }, 2);
		string rest = word.Length > 1 ? word[1].Trim() : "";
		switch (word[0])
		{
			// Invariant culture makes "0.5" parse the same whatever the machine's locale.
			case "wait": Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "tap":
				{
					// With no name, the tap lands on empty screen. The press and the release each
					// run one frame.
					Vector3? at = rest == "" ? Empty() : Where(rest);
					if (at == null) return;
					Press(at.Value, true);
					Press(at.Value, false);
				}
				break;
			case "drag":
				{
					// The last word is the drag's x distance in screen units, and everything
					// before it is the target name. For "drag Foo Bar 120", the press starts at
					// Foo Bar and moves in six steps of 20 out to +120, then releases there. That
					// is eight frames in all.
					int space = rest.LastIndexOf(' ');
					float dx = float.Parse(rest.Substring(space + 1), System.Globalization.CultureInfo.InvariantCulture);
					Vector3? at = space < 0 ? Empty() : Where(rest.Substring(0, space));
					if (at == null) return;
					Vector3 p = at.Value;
					Press(p, true);
					for (int i = 1; i <= 6; i++) Press(new Vector3(p.x + dx * i / 6, p.y, p.z), true);
					Press(new Vector3(p.x + dx, p.y, p.z), false);
				}
				break;
			case "key":
				// Key names are matched case-insensitively, and one frame runs so the game sees
				// the release.
				Input.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
				Engine.Step();
				break;
			case "show": Show(rest); break;
			case "prefs":
				// Sorting keeps the printed profile in a stable order between runs.
				foreach (string p in PlayerPrefs.Lines().OrderBy(p => p)) Engine.Print("  " + p);
				break;
			default: Engine.Print("[player] unknown command: " + line); break;
		}
	}

	public static void Wait(float seconds)
	{
		// Runs enough frames to cover the time in Time.step increments. A value of 0 runs none.
		for (float t = 0; t < seconds && !Engine.Quitting; t += Time.step) Engine.Step();
	}

	static void Press(Vector3 screen, bool pressed)
	{
		if (Engine.Quitting) return;
		Input.Feed(screen, pressed);
		Engine.Step();
	}

	static Vector3? Where(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null || Camera.main == null)
		{
			Engine.Print("[player] nothing to tap: " + name);
			return null;
		}
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	// A point of the screen where no collider answers, the centre first.
	static Vector3? Empty()
	{
		// Rows run from 5/6 of the screen height down to 1/6. In each row, columns move out from
		// the centre by tenths of the width: with width 800, x=4 gives ±80 and x=1 gives ±320. The
		// first point no collider answers is returned, or the screen centre if none is free.
		for (int y = 5; y > 0; y--)
			for (int x = 5; x > 0; x--)
				foreach (int sx in new[] { 1, -1 })
				{
					Vector3 p = new Vector3(Screen.width / 2 + sx * (5 - x) * Screen.width / 10, Screen.height * y / 6f, 0);
					if (Engine.HitTest(p) == null) return p;
				}
		return new Vector3(Screen.width / 2, Screen.height / 2, 0);
	}

	public static void Show(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			Engine.Print("[show] " + name + ": not found (or inactive)");
			return;
		}
		Engine.Print("[show] " + name + ": active, position " + go.transform.position);
		foreach (Transform child in go.transform)
			Engine.Print("  child " + child.gameObject.name + (child.gameObject.activeSelf ? "" : " (inactive)"));
		// These four kinds are the only ones Describe handles, so its last branch only ever
		// receives an AudioSource.
		foreach (Component c in go.components.Where(c => c is SpriteRenderer || c is Animator || c is BoxCollider2D || c is AudioSource))
			Engine.Print("  " + c.GetType().Name + ": " + Describe(c));
		foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>())
		{
			Engine.Print("  " + mb.GetType().Name + ":");
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				Engine.Print("    " + f.Name + " = " + Value(f.GetValue(mb)));
		}
	}

	static string Describe(Component c)
	{
		SpriteRenderer r = c as SpriteRenderer;
		if (r != null) return "sprite " + Value(r.sprite) + ", color " + r.color + (r.enabled ? "" : ", disabled");
		Animator a = c as Animator;
		if (a != null) return "state " + a.GetCurrentAnimatorStateInfo(0).state + ", speed " + a.speed + (a.enabled ? "" : ", disabled");
		BoxCollider2D b = c as BoxCollider2D;
		if (b != null) return "size " + b.size + (b.enabled ? "" : ", disabled");
		AudioSource s = c as AudioSource;
		return "clip " + Value(s.clip) + (s.isPlaying ? ", playing" : "");
	}

	static string Value(object v)
	{
		// The object is cast to UnityEngine.Object before the null check, so the check uses that
		// type's own equality. An object with no name prints its type name instead.
		if (v is UnityEngine.Object) return (UnityEngine.Object)v == null ? "null" : ((UnityEngine.Object)v).name ?? v.GetType().Name;
		if (v == null) return "null";
		// Strings are checked before IEnumerable so they print quoted, not as a list of
		// characters.
		if (v is string) return "\"" + v + "\"";
		if (v is IEnumerable)
		{
			List<string> items = ((IEnumerable)v).Cast<object>().Select(Value).ToList();
			// Only the first 12 items are printed, then the total: 15 items print twelve names
			// followed by "… (15)".
			return "[" + string.Join(", ", items.Take(12).ToArray()) + (items.Count > 12 ? ", … (" + items.Count + ")" : "") + "]";
		}
		return v.ToString();
	}
}
