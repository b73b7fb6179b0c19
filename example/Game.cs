// The host's part: starts the game as its build does and carries out typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game from text commands. Main starts the game with prefs read from a file beside the
/// build, then passes each line of standard input to Run and saves the prefs after it. Run splits a
/// line into words, and Do acts on scene objects found by name, then steps frames so their scripts
/// can react. Frames and Settle advance time in 0.02 s steps. Settle keeps stepping while frames
/// end in a scene load, so loads chained through Start methods finish before the next command.
/// </summary>
public static class Game
{
	/// <summary>Starts from the Splash scene, which goes on to ChooseCar, with the prefs kept in the file named, if any.</summary>
	public static void Start(string prefs = null)
	{
		// Reset wipes objects, resources and prefs, so the prefs file has to be loaded after it,
		// not before.
		Host.Reset();
		if (prefs != null) Host.LoadPrefs(prefs);
		// The screen size is set before any scene is built, because Play sizes the HUD from
		// Screen.width and Screen.height.
		Host.SetScreen(1280, 720);
		Scenes.Register();
		Application.LoadLevel("Splash");
		// The Splash scene loads ChooseCar from a Start method, so Settle keeps stepping until
		// that second load has also taken effect.
		Settle();
	}

	public static void Main()
	{
		string prefs = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		Start(prefs);
		Console.WriteLine("scene " + Scenes.Current);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
			// Saving after every line keeps the file current even if input ends at any point.
			Host.SavePrefs(prefs);
		}
	}

	/// <summary>Runs frames until one ends without loading a scene, so a new scene has started.</summary>
	static void Settle()
	{
		while (Host.Frame()) { }
	}

	static void Frames(float seconds)
	{
		// One frame runs for each 0.02 s, rounded: 1 second gives 50 frames and 0.02 gives one. If
		// a frame loads a scene, Settle runs next, so the new scene is running before the count
		// goes on.
		for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) if (Host.Frame()) Settle();
	}

	/// <summary>Carries out one command, printing what it did or one error line.</summary>
	public static void Run(string line)
	{
		// Words are split on whitespace, and a double-quoted run stays one word without its
		// quotes. For example, get "Main Camera" Camera fieldOfView gives the words get, Main
		// Camera, Camera and fieldOfView. A blank line gives no words and does nothing.
		string[] a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (a.Length == 0) return;
		string scene = Scenes.Current;
		try
		{
			Do(a);
		}
		catch (Exception e)
		{
			// Methods called through reflection by click throw their errors wrapped, so the inner
			// exception is unwrapped to report the real cause.
			if (e is TargetInvocationException) e = e.InnerException;
			Debug.LogError(e is CommandException ? e.Message : e.GetType().Name + ": " + e.Message);
		}
		if (Scenes.Current != scene) Host.Out.WriteLine("scene " + Scenes.Current);
	}

	class CommandException : Exception { public CommandException(string m) : base(m) { } }

	static GameObject Find(string name)
	{
		GameObject o = GameObject.Find(name);
		if (o == null) throw new CommandException("no active object " + name);
		return o;
	}

	static Component Part(GameObject o, string type)
	{
		// The match is by simple type name among the object's own components, not its children's,
		// and the first match wins.
		Component c = o.transform.GetComponentsInChildren<Component>().FirstOrDefault(x => x.gameObject == o && x.GetType().Name == type);
		if (c == null) throw new CommandException(o.name + " has no " + type);
		return c;
	}

	static void Do(string[] a)
	{
		TextWriter o = Host.Out;
		switch (a[0])
		{
			case "load":
				Application.LoadLevel(a[1]);
				Settle();
				break;
			case "click":
				GameObject target = Find(a[1]);
				// An optional fourth word is parsed as a single int argument. Without it, the
				// method must take no parameters, because GetMethod matches the exact signature.
				object[] args = a.Length > 3 ? new object[] { int.Parse(a[3]) } : new object[0];
				Type[] signature = args.Select(x => x.GetType()).ToArray();
				MonoBehaviour behaviour = target.transform.GetComponentsInChildren<MonoBehaviour>()
					.FirstOrDefault(b => b.gameObject == target && b.GetType().GetMethod(a[2], signature) != null);
				if (behaviour == null) throw new CommandException(a[1] + " has no button " + a[2]);
				o.WriteLine("click " + behaviour.GetType().Name + "." + a[2] + (args.Length > 0 ? " " + args[0] : ""));
				behaviour.GetType().GetMethod(a[2], signature).Invoke(behaviour, args);
				// One frame runs after the action, so Update methods see its effect before the
				// next command.
				Frames(0.02f);
				break;
			case "wait":
				float seconds = float.Parse(a[1], CultureInfo.InvariantCulture);
				Frames(seconds);
				o.WriteLine("waited " + seconds + " s");
				break;
			case "touch":
				List<Vector2> points = new List<Vector2>();
				// The words after the command are taken as x y pairs, and an unpaired last word is
				// dropped, so touch 640 360 10 gives one point at (640, 360).
				for (int i = 1; i + 1 < a.Length; i += 2) points.Add(new Vector2(float.Parse(a[i], CultureInfo.InvariantCulture), float.Parse(a[i + 1], CultureInfo.InvariantCulture)));
				Host.Touch(points.ToArray());
				o.WriteLine("touch " + string.Join(" ", points));
				Frames(0.02f);
				break;
			case "trigger":
				GameObject entered = Find(a[1]);
				Collider trigger = Find(a[2]).GetComponent<Collider>();
				o.WriteLine("trigger " + a[1] + " by " + a[2]);
				Host.Trigger(entered, trigger);
				Frames(0.02f);
				break;
			case "collide":
				GameObject hit = Find(a[1]);
				// With a fourth word, the collider is looked up by that name on the object and its
				// descendants; without one, the object's own collider is used.
				Collider part = a.Length > 3 ? hit.transform.GetComponentsInChildren<Collider>().FirstOrDefault(c => c.name == a[3]) : hit.GetComponent<Collider>();
				if (part == null) throw new CommandException(a[1] + " has no part " + (a.Length > 3 ? a[3] : "with a collider"));
				GameObject other = Find(a[2]);
				o.WriteLine("collide " + a[1] + " with " + a[2] + " on " + part.name);
				Host.Collide(hit, other, part);
				Frames(0.02f);
				break;
			case "set":
				// After setting, control falls into get, so the stored value is read back and
				// printed. For example, set "Main Camera" Camera fieldOfView 90 prints Main
				// Camera.Camera.fieldOfView = 90.
				Member(Part(Find(a[1]), a[2]), a[3], a.Skip(4).ToArray());
				goto case "get";
			case "get":
				o.WriteLine(a[1] + "." + a[2] + "." + a[3] + " = " + Show(Member(Part(Find(a[1]), a[2]), a[3], null)));
				break;
			case "pref":
				if (a.Length > 2) PlayerPrefs.SetInt(a[1], int.Parse(a[2]));
				o.WriteLine("pref " + a[1] + " = " + PlayerPrefs.GetInt(a[1]));
				break;
			case "show":
				o.WriteLine("scene " + Scenes.Current);
				foreach (Canvas c in Host.Active<Canvas>().Where(c => c.enabled)) o.WriteLine("canvas " + c.name);
				foreach (Text t in Host.Active<Text>().Where(t => t.enabled)) o.WriteLine("text " + t.name + ": " + t.text);
				break;
			case "gizmos":
				Host.DrawGizmos(Find(a[1]));
				break;
			default:
				throw new CommandException("unknown command " + a[0]);
		}
	}

	/// <summary>Reads a field or property, or sets it from the words given (number, true/false, text, x y z).</summary>
	static object Member(Component c, string name, string[] value)
	{
		Type type = c.GetType();
		// A public field of that name wins; a property is looked up only when there is no such
		// field.
		FieldInfo f = type.GetField(name);
		PropertyInfo p = f == null ? type.GetProperty(name) : null;
		if (f == null && p == null) throw new CommandException(type.Name + " has no member " + name);
		Type kind = f != null ? f.FieldType : p.PropertyType;
		if (value == null) return f != null ? f.GetValue(c) : p.GetValue(c);
		float[] n = kind == typeof(string) ? null : value.Select(v => kind == typeof(bool) ? 0 : float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
		// Text joins all the words with spaces, and a Vector3 takes the first three numbers. An
		// int takes the first number truncated, so 2.7 gives 2, and any other kind gets the first
		// number as a float.
		object v2 = kind == typeof(string) ? string.Join(" ", value) : kind == typeof(bool) ? bool.Parse(value[0])
			: kind == typeof(Vector3) ? new Vector3(n[0], n[1], n[2]) : kind == typeof(int) ? (object)(int)n[0] : n[0];
		if (f != null) f.SetValue(c, v2); else p.SetValue(c, v2);
		return v2;
	}

	static string Show(object v)
	{
		// A Unity object prints its name, or null when it converts to false.
		if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
		// Floats print with at most two decimals: 3.14159 shows as 3.14 and 2 shows as 2.
		if (v is float) return ((float)v).ToString("0.##", CultureInfo.InvariantCulture);
		return v == null ? "null" : v.ToString();
	}
}
