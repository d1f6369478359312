// The host's part: builds the level in place of the scene, runs it a step per input line and prints what a player would see and hear.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Level.Build();
		// One frame runs first, so every script's Start has run before the level is listed.
		Engine.Frame();
		Console.WriteLine("A line a step: keys to hold (w a s d up down left right space escape), frames to hold them (else 1), touch NAME.");
		foreach (var live in Engine.objects)
			Console.WriteLine(Look(live));
		string line;
		// Reading stops once a step quits, so lines after escape are never run.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Console.Write(Step(line));
	}

	// the player touches the object named after "touch", then the keys named are held for the frames the number says
	public static string Step(string line)
	{
		int frames = 1;
		string touch = null;
		// Keys are held only for the frames of this line.
		Input.held.Clear();
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < words.Length; i++)
		{
			// A touch with no name after it is skipped. The last number wins, and zero or less
			// runs no frame. Numbers are read before keys, so Enum.TryParse never takes one as a
			// key, while "up" finds UpArrow.
			if (words[i] == "touch" && i + 1 < words.Length)
				touch = words[++i];
			else if (int.TryParse(words[i], out var count))
				frames = count;
			else if (Enum.TryParse(words[i], true, out KeyCode key) || Enum.TryParse(words[i] + "Arrow", true, out key))
				Input.held.Add(key);
		}
		// A snapshot of each object's look, so that only changes are printed.
		var before = Engine.objects.ToDictionary(live => live, Look);
		var output = new StringBuilder();
		if (touch != null)
		{
			var target = GameObject.Find(touch);
			var player = GameObject.Find("Player");
			if (target == null)
				output.AppendLine("nothing here is named " + touch);
			else
			{
				target.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
				target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
			}
		}
		for (int i = 0; i < frames && !Application.quit; i++)
			Engine.Frame();
		// These are the labels of the last frame run; when no frame runs they stay from the step
		// before.
		for (int i = 0; i < GUI.labels.Count; i++)
			output.AppendLine("label " + GUI.positions[i] + ": " + GUI.labels[i]);
		foreach (var live in Engine.objects)
		{
			var look = Look(live);
			if (!before.TryGetValue(live, out var was))
				output.AppendLine("appears: " + look);
			else if (was != look)
				output.AppendLine(look);
		}
		foreach (var gone in before.Keys.Except(Engine.objects))
			output.AppendLine("gone: " + gone.name);
		if (Application.quit)
			output.AppendLine("quit");
		return output.ToString();
	}

	// what a player sees and hears of an object
	static string Look(GameObject live)
	{
		var look = live.name + " at " + live.transform.position + " turned " + live.transform.eulerAngles;
		if (live.renderer != null)
			look += ", " + live.renderer.material.name;
		var audio = live.GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying)
			look += ", playing " + audio.clip.name;
		return look;
	}
}
