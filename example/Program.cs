using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part on the stand-in engine. It loads the first scene, reads one
/// command a line, runs frames and prints what the last frame shows.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Engine.sceneBuilder = Scenes.build;
		Engine.loadScene(args.Length > 0 ? args[0] : "OpeningCredits");
		Engine.runFrame();
		show();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			string scene = Application.loadedLevelName;
			int frames = 1;
			try
			{
				frames = command(line.Trim());
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("? " + line + ": " + e.Message);
			}
			Engine.runFrames(frames);
			if (Application.loadedLevelName != scene)
				Engine.runFrames(1);
			show();
		}
	}

	// Feeds one command to the engine and answers how many frames to run after it.
	static int command(string line)
	{
		string[] words = line.Split(' ');
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "frames":
				return int.Parse(words[1]);
			case "click":
				// A last word that is a number is the rank, unless it belongs to a button's text.
				int rank;
				if (words.Length > 2 && int.TryParse(words[words.Length - 1], out rank) && !Engine.drawn.Contains("button: " + rest))
					Engine.clickButton(rest.Substring(0, rest.LastIndexOf(' ')), rank);
				else
					Engine.clickButton(rest, 1);
				break;
			case "type":
				Engine.typeText(int.Parse(words[1]), rest.Substring(words[1].Length).Trim());
				break;
			case "press":
				Engine.pressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "release":
				Engine.releaseKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "axis":
				Engine.setAxis(words[1], float.Parse(words[2]));
				break;
			case "mouse":
				Engine.moveMouse(float.Parse(words[1]), float.Parse(words[2]));
				break;
			case "mousedown":
				found(Engine.mouseDown(rest), rest);
				break;
			case "hover":
				found(Engine.hover(rest), rest);
				break;
			case "send":
				found(Engine.message(words[1], words[2]), words[1]);
				break;
			case "place":
				GameObject placed = GameObject.Find(words[1]);
				found(placed != null, words[1]);
				if (placed != null)
					placed.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
				break;
			case "joysticks":
				Engine.plugJoysticks(int.Parse(words[1]));
				break;
			case "quit":
				Application.Quit();
				return 0;
			default:
				Console.WriteLine("? unknown command: " + line);
				return 0;
		}
		return 1;
	}

	static void found(bool sent, string name)
	{
		if (!sent)
			Console.WriteLine("? no object named " + name);
	}

	static void show()
	{
		Console.WriteLine("== " + Application.loadedLevelName + " t=" + Time.time.ToString("0.00"));
		string last = null;
		foreach (string drawn in Engine.drawn)
		{
			// The menus draw a label's shadow copies under it; one line stands for them.
			if (drawn != last)
				Console.WriteLine("  " + drawn);
			last = drawn;
		}
		foreach (GameObject go in Engine.objects())
		{
			string shown = shows(go);
			if (shown == null)
				continue;
			Vector3 p = go.transform.position;
			Console.WriteLine(string.Format("  {0} [{1}] at ({2:0.0}, {3:0.0}, {4:0.0}) heading {5:0}{6}", go.name, go.tag, p.x, p.y, p.z, go.transform.eulerAngles.y, shown));
		}
	}

	// What the object shows, or null when it shows nothing.
	static string shows(GameObject go)
	{
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (mesh != null)
			return ": \"" + mesh.text + "\"";
		if (go.guiText != null)
			return ": \"" + go.guiText.text + "\"";
		ParticleEmitter emitter = go.GetComponent<ParticleEmitter>();
		if (emitter != null)
			return emitter.emit ? ": emitting" : ": not emitting";
		if (go.GetComponent<GUITexture>() != null)
			return ": icon";
		if (go.renderer != null)
			return ": " + colour(go.renderer.material);
		return null;
	}

	static string colour(Material material)
	{
		Color c = material.color;
		string name = c.Equals(Color.white) ? "white" : c.Equals(Color.red) ? "red" : c.Equals(Color.blue) ? "blue"
			: c.Equals(Color.green) ? "green" : c.Equals(Color.yellow) ? "yellow" : c.Equals(Color.black) ? "black"
			: string.Format("rgb({0:0.00}, {1:0.00}, {2:0.00})", c.r, c.g, c.b);
		return material.name.Length > 0 ? name + " " + material.name : name;
	}
}
