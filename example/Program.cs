// The example plays Unity's part: it builds each scene's objects from scenes.txt when the game
// loads it, runs the frames, and passes on the play's keys, clicks and contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Maps each scene name to its object lines; all names in one bracket header share the same
	/// list object, so they build the same objects.
	/// </summary>
	static Dictionary<string, List<string>> scenes;
	static Dictionary<string, GameObject> prefabs;

	public static int Main(string[] args)
	{
		Run(args.Length > 0 ? new StreamReader(args[0]) : Console.In);
		return 0;
	}

	/// <summary>Opens the first scene, runs one frame, then plays each command.</summary>
	public static void Run(TextReader play)
	{
		// Invariant culture makes float.Parse read '.' as the decimal point and makes printed
		// numbers use it, whatever the machine's settings; the comma in pos values then stays a
		// separator.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Clearing first gives each Run the same start: empty scene, time zero and random seed 1.
		Player.Reset();
		Player.buildScene = Build;
		scenes = new Dictionary<string, List<string>>();
		string first = null;
		List<string> section = null;
		foreach (var raw in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "scenes.txt")))
		{
			// Anything after # is a comment.
			var line = raw.Split('#')[0].Trim();
			if (line.StartsWith("["))
			{
				section = new List<string>();
				// A header such as [a b] names two scenes sharing one section; the first name in
				// the file becomes the starting scene.
				foreach (var name in line.Trim('[', ']').Split(' ', StringSplitOptions.RemoveEmptyEntries))
				{
					first = first ?? name;
					scenes[name] = section;
				}
			}
			else if (line.Length > 0)
			{
				section.Add(line);
			}
		}
		// Building the prefabs adds every object to the live scene, since the GameObject
		// constructor does that. The range removal takes them all out again, children included: if
		// the scene held 0 objects and prefabs made 5, RemoveRange(0, 5). They then exist only as
		// templates for Instantiate. A scenes.txt without a prefabs section throws here.
		int before = Player.scene.Count;
		prefabs = Build(scenes["prefabs"]);
		Player.scene.RemoveRange(before, Player.scene.Count - before);
		Player.Load(first);
		// One frame before any command, so Start has run on every active script when the play
		// begins.
		Player.Frame(null);
		string command;
		while ((command = play.ReadLine()) != null)
		{
			command = command.Split('#')[0].Trim();
			if (command.Length > 0)
			{
				Command(command.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
		}
		Console.Out.Flush();
	}

	static void Build(string level)
	{
		// A level with no section builds nothing, so loading an unknown name leaves only the kept
		// objects.
		if (scenes.ContainsKey(level))
		{
			Build(scenes[level]);
		}
	}

	/// <summary>One line an object: its path, its settings, then each component with its values.</summary>
	static Dictionary<string, GameObject> Build(List<string> lines)
	{
		// Keyed by full path, so a child line finds its parent; a parent must come before its
		// children, or the lookup throws.
		var built = new Dictionary<string, GameObject>();
		foreach (var line in lines)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			var path = words[0];
			int slash = path.LastIndexOf('/');
			var obj = new GameObject(path.Substring(slash + 1));
			if (slash >= 0)
			{
				obj.transform.parent = built[path.Substring(0, slash)].transform;
				// Setting the parent keeps the world position, so the local position is zeroed: a
				// child starts at its parent, and a later pos= is relative to it.
				obj.transform.localPosition = Vector3.zero;
			}
			built[path] = obj;
			// Null until the first component word: key=value pairs before it set the object
			// itself, and later ones set the most recently added component.
			object target = null;
			foreach (var word in words.Skip(1))
			{
				int equals = word.IndexOf('=');
				if (equals < 0)
				{
					// A bare word is a type name, looked up in the game's assembly, then in the
					// stub assembly, then with a UnityEngine. prefix.
					var type = typeof(MainControl).Assembly.GetType(word) ?? typeof(GameObject).Assembly.GetType(word) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + word);
					target = obj.AddComponent(type);
					continue;
				}
				var key = word.Substring(0, equals);
				var value = word.Substring(equals + 1);
				if (target != null)
				{
					Set(target, key, value);
				}
				else if (key == "pos")
				{
					var xyz = value.Split(',').Select(float.Parse).ToArray();
					obj.transform.localPosition = new Vector3(xyz[0], xyz[1], xyz[2]);
				}
				else if (key == "active")
				{
					obj.active = bool.Parse(value);
				}
				else
				{
					// Any other key is taken as the tag; the key itself is ignored.
					obj.tag = value;
				}
			}
		}
		// Only top-level objects are returned, by name, which is what the prefab lookup needs.
		return built.Where(p => !p.Key.Contains('/')).ToDictionary(p => p.Key, p => p.Value);
	}

	static void Set(object target, string key, string text)
	{
		var field = target.GetType().GetField(key);
		var property = target.GetType().GetProperty(key);
		// A field wins over a property of the same name.
		var type = field != null ? field.FieldType : property.PropertyType;
		object value;
		if (text.StartsWith("@"))
		{
			var name = text.Substring(1);
			// A prefab name wins; otherwise the last scene object so named, usually the most
			// recently built. Last throws when no object has the name.
			value = prefabs != null && prefabs.ContainsKey(name) ? prefabs[name] : Player.scene.Last(g => g.name == name);
		}
		else
		{
			// Enums are read by member name; other values go through Convert.ChangeType under the
			// invariant culture.
			value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type);
		}
		if (field != null)
		{
			field.SetValue(target, value);
		}
		else
		{
			property.SetValue(target, value);
		}
	}

	static GameObject Active(string name)
	{
		// Only objects active in the hierarchy are found.
		var obj = GameObject.Find(name);
		if (obj == null)
		{
			Console.WriteLine("[error] no active object " + name);
		}
		return obj;
	}

	static void Command(string[] words)
	{
		var what = words[0];
		var arg = words.Length > 1 ? words[1] : "";
		switch (what)
		{
			case "wait":
				// Seconds become 0.02 s frames: wait 1 runs 50 frames; wait 0.01 gives 0.5, which
				// Math.Round takes to the even 0, so no frame runs.
				for (int i = (int)Math.Round(double.Parse(arg) / 0.02); i > 0; i--)
				{
					Player.Frame(null);
				}
				return;
			case "click":
			case "hover":
			case "leave":
				var message = what == "click" ? "OnMouseDown" : what == "hover" ? "OnMouseEnter" : "OnMouseExit";
				// The message goes out inside the frame, after Start and before Update; the object
				// is looked up at that moment.
				Player.Frame(() =>
				{
					var button = Active(arg);
					if (button != null)
					{
						Player.Send(button, message, null);
					}
				});
				return;
			case "hold":
			case "press":
			case "release":
				var key = Enum.Parse<KeyCode>(arg);
				// hold keeps the key down through every later frame until release; press keeps it
				// down for this one frame only. GetKeyDown is true only in the frame of the press,
				// since each frame clears keysDown.
				Player.Press(key, what != "release");
				Player.Frame(null);
				if (what == "press")
				{
					Player.Press(key, false);
				}
				return;
			case "touch":
			case "untouch":
			case "trigger":
			case "untrigger":
				Player.Frame(() =>
				{
					var a = Active(arg);
					// A contact needs a second object name; each object gets the message with the
					// other's collider.
					var b = Active(words[2]);
					if (a != null && b != null)
					{
						Contact(what, a, b);
						Contact(what, b, a);
					}
				});
				return;
			case "load":
				// LoadLevel only records the name; the scene changes at the end of the next frame,
				// so the new scene's Start calls run in the frame of the following command.
				Application.LoadLevel(arg);
				Player.Frame(null);
				return;
			case "show":
				Player.Frame(() =>
				{
					// Unlike Active, this finds inactive objects too, taking the first of that
					// name.
					var shown = Player.scene.FirstOrDefault(g => g.name == arg);
					Console.WriteLine(shown == null ? "[error] no object " + arg : Show(shown));
				});
				return;
		}
		Console.WriteLine("[error] unknown command " + what);
	}

	static void Contact(string what, GameObject to, GameObject other)
	{
		switch (what)
		{
			case "touch": Player.Send(to, "OnCollisionEnter", new Collision { collider = other.collider }); break;
			case "untouch": Player.Send(to, "OnCollisionExit", new Collision { collider = other.collider }); break;
			case "trigger": Player.Send(to, "OnTriggerEnter", other.collider); break;
			case "untrigger": Player.Send(to, "OnTriggerExit", other.collider); break;
		}
	}

	static string Xyz(Vector3 v)
	{
		// Under the invariant culture this gives text such as 1.5,0,2.
		return v.x + "," + v.y + "," + v.z;
	}

	static string Show(GameObject obj)
	{
		var t = obj.transform;
		// Position is the world position; rotation and scale are local.
		var line = "[show] " + obj.name + " active=" + Text(obj.active) + " pos=" + Xyz(t.position) + " rot=" + Xyz(t.localRotation.eulerAngles) + " scale=" + Xyz(t.localScale);
		var sprite = obj.GetComponent<tk2dBaseSprite>();
		var audio = obj.GetComponent<AudioSource>();
		line += sprite != null ? " sprite=" + sprite.spriteName : "";
		line += audio != null ? " volume=" + audio.volume + " playing=" + Text(audio.isPlaying) : "";
		line += obj.animation != null ? " clip=" + obj.animation.clip : "";
		line += obj.camera != null ? " size=" + obj.camera.orthographicSize : "";
		line += obj.collider != null ? " isTrigger=" + Text(obj.collider.isTrigger) : "";
		line += obj.rigidbody != null ? " force=" + Xyz(obj.rigidbody.force) : "";
		// Game scripts and Behaviours such as BlurEffect are listed, but not the stub's own
		// MonoBehaviours. GetFields includes the inherited enabled field, so every listed script
		// shows it.
		foreach (var script in obj.GetComponents(typeof(Behaviour)).Where(c => !(c is MonoBehaviour && c.GetType().Assembly == typeof(GameObject).Assembly)))
		{
			foreach (var field in script.GetType().GetFields().Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string)))
			{
				var value = field.GetValue(script);
				line += " " + script.GetType().Name + "." + field.Name + "=" + (value is bool b ? Text(b) : value);
			}
		}
		return line;
	}

	static string Text(bool b)
	{
		// Lowercase, unlike bool.ToString's True and False.
		return b ? "true" : "false";
	}
}
