// The start: loads Menu and turns typed commands into clicks, key presses and time.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Reads commands until Application.Quit sets Host.quit or input ends. A found click, a key and
	/// a resize each run one frame, and wait runs sixty frames per second asked, so wait 0.5 runs
	/// 30.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Host.Load("Menu");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// A click that finds its object makes the click test false, so it falls through
				// every branch, and the last test keeps it from printing the help. A missing word
				// throws IndexOutOfRangeException, which the catch prints.
				if (words.Length == 0)
					continue;
				else if (words[0] == "click" && !Host.Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 0))
					Console.WriteLine("no active " + words[1]);
				else if (words[0] == "key")
					Host.Key(Enum.Parse<KeyCode>(words[1]));
				else if (words[0] == "wait")
					Host.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
				else if (words[0] == "resize")
				{
					Screen.width = int.Parse(words[1]);
					Screen.height = int.Parse(words[2]);
					Host.Frame();
				}
				else if (words[0] == "show")
					Show();
				else if (words[0] != "click")
					Console.WriteLine("commands: click NAME [N], key NAME, wait SECONDS, resize W H, show");
			}
			catch (Exception e)
			{
				// Game methods run by reflection, so their exceptions arrive wrapped in
				// TargetInvocationException and the inner one holds the real message; parse errors
				// come unwrapped.
				Console.WriteLine((e.InnerException ?? e).Message);
			}
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Host.scene + ", time scale " + Time.timeScale);
		foreach (GameObject o in Host.objects.Where(o => o.transform.parent == null))
			Show(o, "");
	}

	static void Show(GameObject o, string indent)
	{
		// An inactive object hides its whole subtree, since its children are never visited.
		if (!o.active)
			return;
		Vector3 pos = o.transform.position;
		string text = o.GetComponent<tk2dTextMesh>()?.text ?? o.GetComponent<MLabel>()?.text;
		Console.WriteLine(indent + o.name + " (" + pos.x.ToString("0.##") + ", " + pos.y.ToString("0.##") + ")"
			+ (text != null ? " \"" + text + "\"" : "") + (o.renderer?.enabled == false ? " hidden" : ""));
		for (int i = 0; i < o.transform.GetChildCount(); i++)
			Show(o.transform.GetChild(i).gameObject, indent + "  ");
	}
}
