/*
 * Top-level statements keep three pieces of state across commands: the player, found once after
 * Build; the last volume seen for each sound; and the last drawn text. As a result, each command
 * prints only what changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Starts the office game: builds the scene, runs its first frame, then reads one command a line
// (right N, left N, key K, click X Y, wait N) and prints what the game logs, plays and draws.
Office.Build();
GameObject player = GameObject.Find("Player");
Dictionary<AudioSource, float> volumes = new Dictionary<AudioSource, float>();
string shown = "";

void Run(int frames) {
	// Stops early once a scene load is requested, so remaining frames of a long wait are dropped.
	for (int i = 0; i < frames && Loop.loadedScene == null; i++) {
		Loop.Frame();
		string now = string.Join("\n", Loop.drawn);
		if (now != shown) {
			shown = now;
			Console.WriteLine("drawn:\n  " + now.Replace("\n", "\n  "));
		}
	}
}

// The first frame runs Awake and Start before the volumes are recorded, so changes made there are
// taken as the baseline.
Run(1);
foreach (AudioSource source in Office.sounds) {
	volumes[source] = source.volume;
}
string line;
while (Loop.loadedScene == null && (line = Console.ReadLine()) != null) {
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames = 0;
	float x = 0, y = 0;
	// The axis is held for N frames and then released, so a bad number falls through to the
	// unknown-command branch.
	if (word.Length == 2 && (word[0] == "right" || word[0] == "left") && int.TryParse(word[1], out frames)) {
		Loop.horizontal = word[0] == "right" ? 1 : -1;
		Run(frames);
		Loop.horizontal = 0;
	} else if (word.Length == 2 && word[0] == "key" && Enum.TryParse(word[1], out KeyCode key)) {
		Loop.released.Add(key);
		Run(1);
	} else if (word.Length == 3 && word[0] == "click" && float.TryParse(word[1], out x) && float.TryParse(word[2], out y)) {
		Loop.click = new Vector2(x, y);
		Run(1);
	} else if (word.Length == 2 && word[0] == "wait" && int.TryParse(word[1], out frames)) {
		Run(frames);
	} else {
		Console.WriteLine("unknown command: " + line);
		// Skips the volume and position report for lines that were not understood.
		continue;
	}
	foreach (AudioSource source in Office.sounds) {
		// Reports only the sources whose volume moved since the last report.
		if (volumes[source] != source.volume) {
			volumes[source] = source.volume;
			Console.WriteLine(source.gameObject.name + " " + source.clip.name + " at volume " + source.volume.ToString("0.00"));
		}
	}
	Vector3 p = player.transform.position;
	Console.WriteLine("player at " + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + " (" + player.GetComponent<Renderer>().material.name + ")");
}
