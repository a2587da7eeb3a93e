// The start: does the engine host's part for the game's scripts. It builds the scene, runs the frame loop
// at 60 frames a second on a 960 x 640 screen, feeds touch, key and tilt input read from stdin, one command
// a line, and prints what the screen shows after each command.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
	public readonly Scene scene = new Scene();

	public static int Main()
	{
		var host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string output = host.Run(line);
			if (output == null) Console.Error.WriteLine("unknown command: '" + line + "' (frames N, tap X Y, swipe up|down|left|right, key NAME, tilt X, seed N, look)");
			else Console.WriteLine(output);
			if (Engine.quit) break;
		}
		return 0;
	}

	// Runs one command and returns what the screen shows after it, or null for an unknown command.
	public string Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string look = "";
		float x = 0, y = 0;
		bool number = w.Length > 1 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x);
		switch (w.Length > 0 ? w[0] : "")
		{
			case "frames" when number && w.Length == 2:
				for (int i = 0; i < x && !Engine.quit; i++) Frame();
				break;
			case "tap" when number && w.Length == 3 && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y):
				Frame(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
				Frame(new Touch { position = new Vector2(x, y), phase = TouchPhase.Ended });
				break;
			case "swipe" when w.Length == 2 && "up down left right".Split(' ').Contains(w[1]):
				Swipe(w[1]);
				break;
			case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
				Input.keysDown.Add(key);
				Frame();
				break;
			case "tilt" when number && w.Length == 2:
				Input.acceleration = new Vector3(x, 0, 0);
				break;
			case "seed" when number && w.Length == 2:
				UnityEngine.Random.seed = (int)x;
				break;
			case "look" when w.Length == 1:
				look = string.Concat(Engine.scene.Where(o => o.GetComponent(typeof(Collider)) != null)
					.Select(o => "  " + Path(o.transform) + " " + o.transform.position + "\n"));
				break;
			default:
				return null;
		}
		return Engine.quit ? look + "quit" : look + Status();
	}

	// A touch from the screen's centre that ends 200 pixels that way 6 frames later.
	public void Swipe(string direction)
	{
		var from = new Vector2(Screen.width / 2, Screen.height / 2);
		var to = from;
		if (direction == "up") to.y += 200;
		if (direction == "down") to.y -= 200;
		if (direction == "left") to.x -= 200;
		if (direction == "right") to.x += 200;
		Frame(new Touch { position = from, phase = TouchPhase.Began });
		for (int i = 1; i < 6; i++)
			Frame(new Touch { position = new Vector2(from.x + (to.x - from.x) * i / 6, from.y + (to.y - from.y) * i / 6), phase = TouchPhase.Moved });
		Frame(new Touch { position = to, phase = TouchPhase.Ended });
	}

	public void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Frame();
		Input.touches = new Touch[0];
		Input.keysDown.Clear();
	}

	string Status()
	{
		string gui = string.Join(" ", scene.guiTextures.Where(g => g.enabled && g.gameObject.activeInHierarchy).Select(g => g.name));
		string text = string.Join(" ", scene.guiTexts.Where(g => g.enabled && g.gameObject.activeInHierarchy).Select(g => g.name + "=\"" + g.text + "\""));
		string drawn = string.Join(" ", Engine.drawn.Select(d => d.alpha < 1 ? $"{d.texture}({d.alpha:0.00})" : d.texture));
		string clips = string.Join(" ", Engine.played);
		Engine.played.Clear();
		return $"frame {Engine.frame} | {scene.screenManager.screenPhase} | runner {scene.player.transform.position} | gui: {gui} | text: {text} | drawn: {drawn} | clips: {clips} | volume {AudioListener.volume}";
	}

	static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
}
