// The host: plays the engine's part. It loads scene 0, reads the player's commands one a line and runs
// one frame after each; the same command runner (Host) is what the tests drive.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays both the engine's part and the player's: the constructor builds scene 0 and runs its first
/// frame, then each Run call carries out one text command, and most commands are followed by one
/// more frame.
/// </summary>
public class Host
{
	public bool Quit;

	public Host(string prefsFile = null)
	{
		Engine.Reset();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Scenes.Register();
		// Prefs are loaded before scene 0 is built and its first frame runs, so that scene's
		// scripts can read the saved values; with no file the values stay in memory only.
		if (prefsFile != null)
		{
			PlayerPrefs.LoadFile(prefsFile);
		}
		Application.LoadLevel(0);
		Engine.Frame();
	}

	// Runs one command and answers what it printed (it is printed too).
	public string Run(string line)
	{
		// Output goes into a buffer while the command runs, so Run can return exactly what that
		// command printed; the finally puts the real console back even when the command throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Execute(line.Trim());
		}
		catch (Exception exception)
		{
			// Any exception becomes one printed line and the session goes on; for example, "click"
			// with no target fails at words[1] and prints "cannot do" with the exception's
			// message.
			Console.WriteLine("cannot do \"" + line + "\": " + exception.Message);
		}
		finally
		{
			Console.SetOut(console);
		}
		// Echoed only after the real console is restored, so the player sees the same text the
		// caller gets back.
		console.Write(output.ToString());
		return output.ToString();
	}

	void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The text after the first word, trimmed: "gui Start Race" gives "Start Race". An empty or
		// one-word line is no longer than its first word, so rest is empty and words[0] is never
		// read when words is empty.
		string rest = line.Length > words.FirstOrDefault("").Length ? line.Substring(words[0].Length).Trim() : "";
		switch (words.FirstOrDefault(""))
		{
		// An empty line changes nothing but still falls through to the frame at the end.
		case "":
			break;
		case "click":
			Click(words[1], words.Length > 2 ? words[2] : null);
			break;
		case "gui":
			Engine.Press(rest);
			break;
		case "set":
			// The value is everything after the field name, spaces included: "set X.F a b" sets "a
			// b". With no value word, the value is the empty string.
			Set(words[1], words.Length > 2 ? rest.Substring(words[1].Length).Trim() : "");
			break;
		case "wait":
			// Seconds become frames at 30 a second, rounded: "wait 0.5" runs 15 frames, while
			// "wait 0.01" rounds 0.3 down to none. It returns without the extra frame at the end.
			for (int frame = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 30); frame > 0; frame--)
			{
				Engine.Frame();
			}
			return;
		case "pass":
			// Pass runs two frames per collider itself, so no extra frame follows.
			Pass(int.Parse(words[1]), words.Skip(2));
			return;
		case "move":
			// The numbers after the index are x, z and yaw. The height is kept and the other
			// angles are reset to 0, so "move 0 0 50 90" puts racer 0 at x 0, z 50, facing yaw 90.
			Transform car = Racer(int.Parse(words[1])).transform;
			car.position = new Vector3(Number(words[2]), car.position.y, Number(words[3]));
			car.eulerAngles = new Vector3(0, Number(words[4]), 0);
			break;
		case "net":
			Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			break;
		case "load":
			Application.LoadLevel(int.Parse(words[1]));
			break;
		case "show":
			Show(rest);
			break;
		case "prefs":
			foreach (string pref in PlayerPrefs.Lines)
			{
				Console.WriteLine(pref);
			}
			break;
		case "quit":
			// Prefs are written before the flag is set, and no frame follows.
			PlayerPrefs.Save();
			Quit = true;
			return;
		default:
			Console.WriteLine("unknown command: " + line);
			return;
		}
		// Reached by every command that breaks out of the switch, so each of those is followed by
		// exactly one frame.
		Engine.Frame();
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// The live object of that class: an active one first.
	static Component Find(string className)
	{
		// Active objects come first, and OrderBy keeps the rest in Engine.Objects order, so an
		// inactive match is used only when no active one exists. Classes are matched by their
		// short type name.
		Component found = Engine.Objects.OrderBy(o => o.activeInHierarchy ? 0 : 1).SelectMany(o => o.GetComponents<Component>())
			.FirstOrDefault(c => c.GetType().Name == className);
		if (found == null)
		{
			Console.WriteLine("no " + className + " in the scene");
		}
		return found;
	}

	static void Click(string target, string argument)
	{
		string[] parts = target.Split('.');
		Component component = Find(parts[0]);
		// Only public instance methods are found; an overloaded name makes GetMethod throw, which
		// Run prints as a failed command.
		MethodInfo method = component?.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public);
		if (method == null)
		{
			Console.WriteLine("no button calls " + target);
			return;
		}
		// Every parameter receives the same single argument converted to its type: "click X.M 3"
		// calls a one-int M with 3. A parameterless method ignores the argument. A missing
		// argument for a value-type parameter makes ChangeType throw.
		object[] arguments = method.GetParameters().Select(p => Convert(argument, p.ParameterType)).ToArray();
		Engine.Call(component, method.Name, arguments);
	}

	static object Convert(string value, Type type)
	{
		if (type == typeof(GameObject))
		{
			// GameObject arguments are looked up by name among all objects, hidden ones included;
			// no match gives null.
			return Engine.Objects.FirstOrDefault(o => o.name == value);
		}
		if (type == typeof(string))
		{
			return value;
		}
		return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	static void Set(string target, string value)
	{
		string[] parts = target.Split('.');
		Component component = Find(parts[0]);
		FieldInfo field = component?.GetType().GetField(parts[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		// A missing field is only reported. A Text field keeps its label and only the label's text
		// changes. Any other field, private ones included, gets the converted value.
		if (field == null)
		{
			Console.WriteLine("no field " + target);
		}
		else if (field.FieldType == typeof(Text))
		{
			((Text)field.GetValue(component)).text = value;
		}
		else
		{
			field.SetValue(component, Convert(value, field.FieldType));
		}
	}

	// A racer of the shown car group: 0 the player's, 1-4 the AI cars.
	static Car Racer(int index)
	{
		// The active RaceManager belongs to the car group the game shows. With none active, an
		// inactive one is used. With none at all, the next line throws, and Run reports it; so
		// does an index outside allCars.
		RaceManager race = (RaceManager)Find("RaceManager");
		return race.allCars[index];
	}

	// The physics engine's part: the car drives through each collider in turn.
	static void Pass(int index, System.Collections.Generic.IEnumerable<string> colliders)
	{
		Car car = Racer(index);
		foreach (string name in colliders)
		{
			// Only an active object with exactly that name and a Collider counts.
			Collider collider = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).FirstOrDefault(c => c != null);
			if (collider == null)
			{
				Console.WriteLine("no collider " + name);
				continue;
			}
			// The car is placed on the collider's x and z at its own height, so code that reads
			// its position sees it there.
			car.transform.position = new Vector3(collider.transform.position.x, car.transform.position.y, collider.transform.position.z);
			// Enter and exit each get a frame: "pass 0 Waypoint1 Waypoint2" runs four frames.
			car.gameObject.SendMessage("OnTriggerEnter", collider);
			Engine.Frame();
			car.gameObject.SendMessage("OnTriggerExit", collider);
			Engine.Frame();
		}
	}

	static void Show(string text)
	{
		// Matches any name containing the text, case-sensitively, so "show" alone lists every
		// object; "hidden" also covers objects under a hidden parent.
		foreach (GameObject shown in Engine.Objects.Where(o => o.name.Contains(text)))
		{
			string line = shown.name + (shown.activeInHierarchy ? "" : " [hidden]") + " at=" + shown.transform.position
				+ " yaw=" + Math.Round(shown.transform.eulerAngles.y, 1).ToString(CultureInfo.InvariantCulture);
			foreach (Component component in shown.GetComponents<Component>())
			{
				if (component is Text label)
				{
					line += " text=\"" + label.text + "\"";
				}
				else if (component is Image image)
				{
					line += " sprite=" + (image.sprite == null ? "none" : image.sprite.name) + " fill=" + image.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
				}
				else if (component is Button button)
				{
					line += " interactable=" + button.interactable.ToString().ToLower();
				}
				else if (component is AudioSource audio)
				{
					line += (audio.isPlaying ? " playing" : "") + (audio.mute ? " muted" : "");
				}
				else if (component is Renderer renderer)
				{
					line += " alpha=" + renderer.material.color.a.ToString("F2", CultureInfo.InvariantCulture);
				}
			}
			Console.WriteLine(line);
		}
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(args.Length > 0 ? args[0] : null);
		string line;
		// Stops at quit or at the end of input. In the second case quit is run anyway, so prefs
		// are still saved.
		while (!host.Quit && (line = Console.ReadLine()) != null)
		{
			host.Run(line);
		}
		if (!host.Quit)
		{
			host.Run("quit");
		}
	}
}
