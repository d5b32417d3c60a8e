using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts in scene 0 (an optional first argument seeds Random), runs frames of 0.02 s
/// for the commands read from standard input and prints one status line after each.
/// </summary>
static class Program
{
	const float FrameLength = 0.02f;

	static void Main(string[] args)
	{
		if (args.Length > 0)
			UnityEngine.Random.InitState(int.Parse(args[0]));
		Scenes.Install();
		Host.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.FirstOrDefault())
			{
			case "wait":
				for (int i = (int)Math.Round(float.Parse(words[1]) / FrameLength); i > 0; i--)
					Host.Frame(FrameLength);
				break;
			case "press":
				Input.Press(words.Skip(1).ToArray());
				Host.Frame(FrameLength);
				break;
			case "axis":
				Input.SetAxis(words[1], float.Parse(words[2]));
				break;
			case "send":
				GameObject target = GameObject.Find(words[1]);
				if (target == null)
					Console.WriteLine("no object " + words[1]);
				else
					target.SendMessage(words[2], words.Length > 3 ? float.Parse(words[3]) : null);
				Host.Frame(FrameLength);
				break;
			case "list":
				foreach (GameObject o in Host.objects.Where(o => o.activeSelf))
					Console.WriteLine(o.name + " " + o.transform.position);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				continue;
			}
			Console.WriteLine(Status());
		}
	}

	/// <summary>
	/// The scene, the texts shown, who leads, the players' places and how many animals and people there are.
	/// </summary>
	static string Status()
	{
		GameObject[] live = Host.objects.Where(o => o.activeSelf).ToArray();
		string status = "scene " + Host.scene;
		foreach (GameObject o in live.Where(o => o.GetComponent<Text>() != null))
			status += " | " + o.name + ": " + o.GetComponent<Text>().text.Replace("\n", "");
		GameObject instructions = Host.objects.FirstOrDefault(o => o.GetComponent<Image>() != null);
		if (instructions != null)
			status += " | instructions " + (instructions.activeSelf ? "shown" : "hidden");
		GameObject god = GameObject.Find("God");
		if (god != null)
			status += " | leads: Player " + (god.GetComponent<Animator>().GetBool("BlueWin") ? 1 : 2);
		foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
			status += " | " + player.name + " " + player.transform.position;
		if (Host.scene == 1)
			status += " | animals " + GameObject.FindGameObjectsWithTag("Animal").Length + ", people " + live.Count(o => o.GetComponent<humanMove>() != null);
		return status;
	}
}
