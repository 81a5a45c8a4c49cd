// The start: loads Mainmenu, then reads commands from standard input, one a line, and runs frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("Mainmenu");
		Engine.Frame();
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null && Try(line))
		{
		}
	}

	// Runs one command; false on quit.
	public static bool Run(string line)
	{
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (a.FirstOrDefault())
		{
			case "click":
				Engine.Click(Number(a[1]), Number(a[2]));
				break;
			case "key":
				if (a[1] == "back")
					Engine.Key(KeyCode.Escape);
				break;
			case "frames":
				for (int i = int.Parse(a[1]); i > 0 && !Engine.Quit; i--)
					Engine.Frame();
				break;
			case "screen":
				Engine.ScreenList.ForEach(Console.WriteLine);
				break;
			case "objects":
				foreach (GameObject o in Engine.Objects.Where(o => o.active && o))
					Console.WriteLine(o.name + " " + Whole(o.transform.position) + " " + Whole(o.transform.eulerAngles) + " " + Whole(o.transform.localScale));
				break;
			case "prefs":
				foreach (string key in Engine.Prefs.Keys.OrderBy(k => k, StringComparer.Ordinal))
					Console.WriteLine(key + "=" + Convert.ToString(Engine.Prefs[key], CultureInfo.InvariantCulture));
				break;
			case "set":
				// A public field, as the inspector sets it.
				Component component = Find(a[1]).GetComponent(a[2]) ?? throw new ArgumentException("no component " + a[2] + " on " + a[1]);
				System.Reflection.FieldInfo field = component.GetType().GetField(a[3], System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
					?? throw new ArgumentException("no public field " + a[3] + " in " + a[2]);
				field.SetValue(component, Convert.ChangeType(a[4], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "trigger":
				// The physics engine's part: OBJECT enters TRIGGER's collider.
				Find(a[2]).SendMessage("OnTriggerEnter", Find(a[1]).GetComponent<Collider>());
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: click X Y, key back, frames N, screen, objects, prefs, set OBJECT COMPONENT FIELD VALUE, trigger OBJECT TRIGGER, quit");
				break;
		}
		return !Engine.Quit;
	}

	// Runs one command; one line on a name that isn't there or a command not understood, and on to the next.
	static bool Try(string line)
	{
		try
		{
			return Run(line);
		}
		catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is InvalidCastException || e is OverflowException)
		{
			Console.WriteLine(e is ArgumentException ? e.Message : "not understood: " + line);
			return true;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name && o) ?? throw new ArgumentException("no object " + name); }

	static string Whole(Vector3 v) { return Mathf.RoundToInt(v.x) + "," + Mathf.RoundToInt(v.y) + "," + Mathf.RoundToInt(v.z); }
}
