// Drives the game as the example does: its scenes, its commands, the stand-in engine's frames.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	// A fresh launch: no prefs, nothing paid, the game's statics as they start, Mainmenu loaded.
	protected Play()
	{
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		Engine.Reset();
		CmBillingAndroid.Instance = new CmBillingAndroid();
		MainMenu.menuState = MainMenu.STATE_MAIN;
		MainMenu.isFirst = true;
		MainMenu.isMenu = MainMenu.isJifei = MainMenu.isJihuo = false;
		MainMenu.nextNum1 = 0;
		MainCamera.isHelp = true;
		Scenes.Register();
		Load("Mainmenu");
	}

	protected string Output { get { return output.ToString(); } }

	protected string Screen { get { return string.Join("\n", Engine.ScreenList); } }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	protected static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name && o); }

	protected static int Count(string name) { return Engine.Objects.Count(o => o.name == name && o); }

	protected static int Prefs(string key) { return PlayerPrefs.GetInt(key, -1); }

	// Taps the middle of the nth line drawn as `what` (its kind and name) in a fresh frame, then runs one more.
	protected static void Tap(string what, int nth = 0)
	{
		Engine.Frame();
		string line = Engine.ScreenList.Where(l => l.StartsWith(what + " ")).ElementAt(nth);
		float[] r = Regex.Match(line, @"(-?\d+),(-?\d+),(\d+),(\d+)").Groups.Cast<Group>().Skip(1).Select(g => float.Parse(g.Value)).ToArray();
		Engine.Click(r[0] + r[2] / 2, r[1] + r[3] / 2);
		Engine.Frame();
	}

	// Wins the level after the clock has run for the given frames (0.2 units a frame), and counts the score up.
	protected static void Win(int frames)
	{
		Do("set MainCamera MainCamera factor 600", "frames " + frames, "set MainCamera MainCamera endlevel true", "frames 40");
	}
}
