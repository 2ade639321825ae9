// The start: plays the host's part. It registers the three levels that Levels builds, loads the
// first, and runs frames and clicks from commands typed one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	private const float FrameLength = 1f / 30f;

	public static void Main()
	{
		Start();
		Console.Write(UI());
		string line;
		while (!Player.HasQuit && (line = Console.ReadLine()) != null)
		{
			Run(line);
			Console.Write(UI());
		}
	}

	public static void Start()
	{
		Player.SetLevels(("Splash", Levels.Splash), ("Menu", Levels.Menu), ("MainScene", Levels.MainScene));
		Player.Load(0);
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		int width, height;
		switch (words.Length > 0 ? words[0] : "")
		{
		case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
			Wait(seconds);
			break;
		case "click" when words.Length == 2:
			Click(words[1]);
			break;
		case "look":
			Look();
			break;
		case "screen" when words.Length == 3 && int.TryParse(words[1], out width) && int.TryParse(words[2], out height):
			Screen.SetResolution(width, height, false);
			break;
		case "gizmos":
			foreach (GameObject o in Player.Objects().Where(o => o.activeInHierarchy))
			{
				Player.Send(o.GetComponents<MonoBehaviour>(), "OnDrawGizmos");
			}
			break;
		default:
			Console.WriteLine("Commands: wait S (seconds), click NAME, look, screen W H, gizmos");
			break;
		}
	}

	/// <summary>
	/// Runs S seconds of frames, 30 a second.
	/// </summary>
	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameLength); i++)
		{
			Player.Frame(FrameLength);
		}
	}

	/// <summary>
	/// An active, enabled button sends its method, named as the button, to the nearest object
	/// above it that has that method, as NGUI's button message does to its target.
	/// </summary>
	public static bool Click(string name)
	{
		GameObject button = Player.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<UIButton>());
		if (button != null && button.GetComponent<UIButton>().isEnabled)
		{
			for (Transform target = button.transform; target != null; target = target.parent)
			{
				if (Player.Send(target.gameObject.GetComponents<MonoBehaviour>(), name))
				{
					return true;
				}
			}
		}
		Console.WriteLine(name + " can't be clicked");
		return false;
	}

	/// <summary>
	/// Every active object, indented under its parent, with position, rotation and components.
	/// </summary>
	private static void Look()
	{
		foreach (GameObject o in Player.Objects().Where(o => o.activeInHierarchy))
		{
			int depth = 0;
			for (Transform t = o.transform.parent; t != null; t = t.parent)
			{
				depth++;
			}
			Console.WriteLine(new string(' ', 2 * depth) + o.name + " " + o.transform.position + " " + o.transform.rotation + " " + string.Join(", ", o.GetComponents<Component>().Skip(1)));
		}
	}

	/// <summary>
	/// The UI that shows: the text of every active label, the sprite and the buttons' state.
	/// </summary>
	public static string UI()
	{
		string ui = "";
		foreach (GameObject o in Player.Objects().Where(o => o.activeInHierarchy))
		{
			MonoBehaviour[] widgets = o.GetComponents<MonoBehaviour>().Where(b => b is UILabel || b is UISprite || b is UIButton).ToArray();
			if (widgets.Length > 0)
			{
				ui += "| " + o.name + ": " + string.Join(", ", widgets.AsEnumerable()) + "\n";
			}
		}
		return ui;
	}
}
