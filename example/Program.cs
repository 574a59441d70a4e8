// The host: plays Unity's part for the game's scripts. Starts OpeningMenu, or the scene named as the
// first argument, and runs frames from standard input: each line is an optional count and then
// KeyCode names held for that many frames ("30 D G"); an empty line is one frame with no key.
// After each line it prints what was heard and done, the GUI where it changed, and what moved.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program {
	static void Main(string[] args) {
		Scenes.Register();
		Engine.Play(args.Length > 0 ? args[0] : "OpeningMenu");
		var places = new Dictionary<GameObject, Vector3>();
		string gui = "", line = "0";
		while (!Engine.Quit && line != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int frames = words.Length > 0 && int.TryParse(words[0], out int count) ? count : 1;
			KeyCode[] keys = words.SkipWhile(w => int.TryParse(w, out _)).Select(w => Enum.Parse<KeyCode>(w, true)).ToArray();
			for (int i = 0; i < frames && !Engine.Quit; i++) Engine.Frame(keys);
			Engine.Log.ForEach(Console.WriteLine);
			Engine.Log.Clear();
			string drawn = string.Join(Environment.NewLine, Engine.Drawn.Select(d => "draws " + d));
			if (drawn != gui) Console.WriteLine((gui = drawn).Length > 0 ? gui : "draws nothing");
			foreach (GameObject obj in Engine.Objects)
				if (places.TryGetValue(obj, out Vector3 place) && !place.Equals(obj.transform.localPosition))
					Console.WriteLine(obj.path + " at " + obj.transform.position);
			places = Engine.Objects.ToDictionary(o => o, o => o.transform.localPosition);
			line = Engine.Quit ? null : Console.ReadLine();
		}
	}
}
