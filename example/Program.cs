/*
 * A console host for the game that points the working directory at the game data and has every
 * Screens.Register* method register its scene builders. It then loads the first scene and reads
 * commands from standard input until end of input or "quit". Run splits each command into a verb
 * and the rest, then hands it to a helper that drives the mouse, keys or wheel through Engine. The
 * helpers resolve object names with Find and PathOf, and Main adds frames after each command that
 * changes input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Hosting;

// The host's part: opens a screen, runs frames, turns typed commands into input and prints what the game shows.
// dotnet run --project example -- [SCENE] [CONVERSATION]
public static class Program
{
	private const int FramesAfterCommand = 60;

	public static int Main(string[] args)
	{
		// GAME_DIR wins when set and non-empty; otherwise the data folder beside the built program
		// is used. Making it the current directory lets relative file names such as
		// BattleData.json resolve there.
		string folder = Environment.GetEnvironmentVariable("GAME_DIR");
		if (string.IsNullOrEmpty(folder))
		{
			folder = Path.Combine(AppContext.BaseDirectory, "data");
		}
		Directory.SetCurrentDirectory(folder);
		// This is set before any scene is built, so the first Location builder to run can take it;
		// args[0] picks the first scene, and "Intro" is used when it is absent.
		Screens.OpeningConversation = args.Length > 1 ? args[1] : null;
		RegisterScreens();
		Engine.SceneLoaded += name => Console.WriteLine("scene: " + name);
		Engine.LoadScene(args.Length > 0 ? args[0] : "Intro");
		Engine.RunFrames(FramesAfterCommand);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			if (line == "quit")
			{
				break;
			}
			if (Run(line))
			{
				Engine.RunFrames(FramesAfterCommand);
			}
		}
		return 0;
	}

	public static void RegisterScreens()
	{
		// Any public static method of Screens whose name starts with Register is invoked with no
		// arguments, so Basics is skipped by the name test. GetMethods returns methods in no fixed
		// order, so registrations must not depend on each other.
		foreach (MethodInfo register in typeof(Screens).GetMethods(BindingFlags.Public | BindingFlags.Static))
		{
			if (register.Name.StartsWith("Register"))
			{
				register.Invoke(null, null);
			}
		}
	}

	// Runs one typed command; true when the 60 frames that follow a command are still to run.
	public static bool Run(string line)
	{
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		switch (verb)
		{
			case "click":
			case "rclick":
				return Click(rest, verb == "click" ? 0 : 1);
			case "drag":
				return Drag(rest);
			case "press":
			case "hold":
			case "release":
				return Key(verb, rest);
			case "type":
				// The two characters \b become a backspace, and each character gets its own frame:
				// "type ab\b" sends a, b and then a backspace.
				foreach (char c in rest.Replace("\\b", "\b"))
				{
					Engine.Type(c.ToString());
					Engine.RunFrame();
				}
				return true;
			case "scroll":
				return Scroll(rest);
			case "wait":
				int frames;
				if (!int.TryParse(rest, out frames))
				{
					Console.WriteLine("wait needs a number of frames");
					return false;
				}
				Engine.RunFrames(frames);
				return false;
			case "show":
				Show();
				return false;
			default:
				Console.WriteLine("unknown command: " + verb);
				return false;
		}
	}

	private static bool Click(string name, int button)
	{
		if (name.Length == 0)
		{
			// With no name, the pointer is sent to (10000, 10000), far beyond the positions the
			// screens build at, before pressing.
			Engine.MoveMouse(10000f, 10000f);
		}
		else if (!MouseOver(name))
		{
			return false;
		}
		// Press and release each get a frame, so the button is down in one frame and up in a later
		// one.
		Engine.PressMouse(button);
		Engine.RunFrame();
		Engine.ReleaseMouse(button);
		Engine.RunFrame();
		return true;
	}

	private static bool Drag(string rest)
	{
		string[] names = SplitTwo(rest);
		if (names == null || !MouseOver(names[0]))
		{
			return false;
		}
		Vector3 from = Input.mousePosition;
		Engine.PressMouse(0);
		Engine.RunFrames(10);
		// If the target is not found, the button is released back at the start point, and
		// returning true still lets the 60 frames run.
		if (!MouseOver(names[1]))
		{
			Engine.MoveMouse(from.x, from.y);
			Engine.ReleaseMouse(0);
			Engine.RunFrame();
			return true;
		}
		Vector3 to = Input.mousePosition;
		// Twenty equal steps of one frame each end exactly on the target when i reaches 20: from x
		// -9 to x 2, each step adds 0.55.
		for (int i = 1; i <= 20; i++)
		{
			Engine.MoveMouse(from.x + (to.x - from.x) * i / 20f, from.y + (to.y - from.y) * i / 20f);
			Engine.RunFrame();
		}
		Engine.ReleaseMouse(0);
		Engine.RunFrame();
		return true;
	}

	// "drag A B" where either name may hold spaces: the split that names two active colliders wins.
	private static string[] SplitTwo(string rest)
	{
		// Splits are tried shortest first part first, and only the first part is looked up: for "A
		// B C" it tries "A" with "B C", then "A B" with "C". The second part is checked later by
		// Drag's MouseOver. A single word or an empty rest leaves the loop unrun and gives null.
		string[] words = rest.Split(' ');
		for (int i = 1; i < words.Length; i++)
		{
			string first = string.Join(" ", words, 0, i);
			string second = string.Join(" ", words, i, words.Length - i);
			if (Find(first) != null)
			{
				return new[] { first, second };
			}
		}
		Console.WriteLine("drag needs two objects: " + rest);
		return null;
	}

	private static bool Key(string verb, string name)
	{
		KeyCode key;
		if (!Enum.TryParse(name, out key))
		{
			Console.WriteLine("unknown key: " + name);
			return false;
		}
		// press goes down, runs one frame and goes up; hold only goes down; release only goes up.
		// Enum.TryParse above is case-sensitive, so "space" fails where "Space" works.
		if (verb != "release")
		{
			Engine.PressKey(key);
		}
		if (verb == "press")
		{
			Engine.RunFrame();
		}
		if (verb != "hold")
		{
			Engine.ReleaseKey(key);
		}
		return true;
	}

	private static bool Scroll(string rest)
	{
		int space = rest.LastIndexOf(' ');
		string direction = space < 0 ? string.Empty : rest.Substring(space + 1);
		// With no space, direction is empty and the || stops before Substring(0, -1) could throw;
		// "Library up" scrolls over Library by 0.1.
		if ((direction != "up" && direction != "down") || !MouseOver(rest.Substring(0, space)))
		{
			Console.WriteLine("scroll needs an object and up or down");
			return false;
		}
		Engine.Scroll(direction == "up" ? 0.1f : -0.1f);
		Engine.RunFrame();
		return true;
	}

	private static bool MouseOver(string name)
	{
		BoxCollider target = Find(name);
		if (target == null)
		{
			Console.WriteLine("no active object to point at: " + name);
			return false;
		}
		Vector3 eye = Camera.main.transform.position;
		Vector3 at = target.transform.position;
		// The pointer gets the target's x and y relative to the camera, with z ignored: a target
		// at (4, -3) with the camera at (1, 1) gives (3, -4).
		Engine.MoveMouse(at.x - eye.x, at.y - eye.y);
		return true;
	}

	// The first active, enabled collider whose path ends with NAME ("Parent/Child" where names repeat).
	private static BoxCollider Find(string name)
	{
		foreach (GameObject go in Engine.ActiveObjects())
		{
			BoxCollider box = go.GetComponent<BoxCollider>();
			// The leading slash makes names match whole path parts, so "Card" matches
			// "Alchemy/Slot A/Card" but not "Alchemy/Drag Card". When several objects match, such
			// as two Knob buttons, the first in ActiveObjects order wins, so "Library Slider/Knob"
			// is needed to choose.
			if (box != null && box.enabled && ("/" + PathOf(go)).EndsWith("/" + name))
			{
				return box;
			}
		}
		return null;
	}

	private static string PathOf(GameObject go)
	{
		Transform parent = go.transform.parent;
		// Recursion climbs to the root, so paths read root first, as in "Recycle/Library/Card 1".
		return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
	}

	private static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		List<GameObject> active = Engine.ActiveObjects();
		foreach (GameObject go in active)
		{
			BoxCollider box = go.GetComponent<BoxCollider>();
			if (box != null && box.enabled)
			{
				Console.WriteLine("  clickable: " + PathOf(go));
			}
		}
		foreach (GameObject go in active)
		{
			MeshText text = go.GetComponent<MeshText>();
			if (text != null && text.Text.Length > 0)
			{
				Console.WriteLine("  text: " + PathOf(go) + " = " + text.Text.Replace("|", " / ").Replace("\n", " / "));
			}
		}
		string[] arrowNames = { "Up", "UpRight", "Right", "DownRight", "Down", "DownLeft", "Left", "UpLeft" };
		foreach (GameObject go in active)
		{
			Card card = go.GetComponent<Card>();
			if (card == null)
			{
				continue;
			}
			string where = card.location.ToString();
			if (card.location == Card.CardLocation.hand || card.location == Card.CardLocation.board)
			{
				where += " " + card.locationPlacement;
			}
			// A lit arrow shows frame 1 of its sheet.
			Sprite[] arrows = { card.arrowUp, card.arrowUpRight, card.arrowRight, card.arrowDownRight, card.arrowDown, card.arrowDownLeft, card.arrowLeft, card.arrowUpLeft };
			string lit = string.Empty;
			for (int i = 0; i < arrows.Length; i++)
			{
				Mesh mesh = arrows[i] == null ? null : arrows[i].GetComponent<MeshFilter>().sharedMesh;
				if (mesh != null && mesh.uv != null && mesh.uv.Length > 0 && mesh.uv[0].x > 0f)
				{
					lit += " " + arrowNames[i];
				}
			}
			Console.WriteLine("  card: " + PathOf(go) + " = " + card.cardID + ", P" + card.owner + " " + where + (card.disabled ? ", disabled" : "") + (lit.Length > 0 ? ", lit" + lit : ""));
		}
	}
}
