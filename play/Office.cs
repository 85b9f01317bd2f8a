/*
 * Creates every scene object through Place, which registers it with the loop by constructing a
 * GameObject, then attaches components and fills their fields: public ones directly, private
 * serialized ones through Loop.Set. Assets are Blank objects that carry only a name, so the
 * printed play and stop lines and the drawn lines identify them by that name. Sources made through
 * Sound go into the shared sounds list, which Program and the tests read after Build returns.
 * Build does not clear the loop's objects, so the tests call Loop.Reset before it, and the first
 * Loop.Frame afterwards runs Awake and Start on everything built.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the office scene in code, as the engine would load it: every object, its components and
/// their field values. Floor n stands at y = 4n + 1.57, the elevator's stops.
/// </summary>
public static class Office {

	/// <summary>
	/// Indexed by computer number n in Build, so the five entries match the five floor computers;
	/// the test for the last task expects "Shut down the last machine" at index 4.
	/// </summary>
	static readonly string[] objectives = {
		"Read the welcome mail", "Fix the printer queue", "Back up the dark room server",
		"File the quarterly report", "Shut down the last machine"
	};

	/// <summary>The scene's sound sources, so play can show their volumes.</summary>
	public static readonly List<AudioSource> sounds = new List<AudioSource>();

	/// <summary>
	/// Worked example: Floor(2) = 8 + 1.57 = 9.57, and Floor(4) = 17.57 is the top stop.
	/// </summary>
	public static float Floor(int n) {
		return 4 * n + 1.57f;
	}

	/// <summary>
	/// A width of 0 (the default) adds no collider, and height is then ignored, so such objects
	/// never take part in trigger checks; for example, Place("Phone", ..., 1, 1) gets a 1 by 1 box
	/// centred at its position.
	/// </summary>
	static GameObject Place(string name, string tag, float x, float y, float width = 0, float height = 0) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		if (width > 0) {
			go.AddComponent<Collider2D>().size = new Vector2(width, height);
		}
		return go;
	}

	static T Blank<T>(string name) where T : Object, new() {
		return new T { name = name };
	}

	/// <summary>
	/// Produces names such as "soundEffects[6]", which the tests match in the printed play lines,
	/// so the bracket form must stay.
	/// </summary>
	static AudioClip[] Clips(string slot, int count) {
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) {
			clips[i] = Blank<AudioClip>(slot + "[" + i + "]");
		}
		return clips;
	}

	/// <summary>
	/// Registers the source for volume tracking but does not start it; callers call Play where a
	/// sound must run from the start.
	/// </summary>
	static AudioSource Sound(GameObject go, string clip) {
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Blank<AudioClip>(clip);
		sounds.Add(source);
		return source;
	}

	/// <summary>
	/// The renderer starts on the same Material instance as mainMat, which the tests compare by
	/// reference.
	/// </summary>
	static void Lit(GameObject go, string name) {
		MatChanger changer = go.AddComponent<MatChanger>();
		changer.mainMat = Blank<Material>(name + " main");
		changer.litMat = Blank<Material>(name + " lit");
		go.AddComponent<Renderer>().material = changer.mainMat;
	}

	public static void Build() {
		// Clearing here keeps sources from an earlier build out of the list that Program and the
		// tests read.
		sounds.Clear();
		GameObject game = Place("GameController", "GameController", 0, 0);
		game.AddComponent<GameController>();
		TaskController tasks = game.AddComponent<TaskController>();
		SoundController sound = game.AddComponent<SoundController>();
		// Eleven music clips and twenty-two effects; the tests expect the highest indices,
		// music[10] and soundEffects[21], to exist.
		Loop.Set(sound, "music", Clips("music", 11));
		Loop.Set(sound, "soundEffects", Clips("soundEffects", 22));
		game.AddComponent<CoworkerDestroyer>();
		game.AddComponent<AudioSource>();

		GameObject camera = Place("Main Camera", "MainCamera", 0, 0);
		DisplayController display = camera.AddComponent<DisplayController>();
		DialogueEngine dialogue = camera.AddComponent<DialogueEngine>();
		// Integer division of the line count: a file of 20 lines ending in a newline splits into
		// 21 parts, and 21 / 2 = 10. If Dialogue1.txt is absent, Load returns null and this line
		// throws.
		dialogue.maxDialogue = (Resources.Load("Dialogue1") as TextAsset).text.Split('\n').Length / 2;
		TaskBar taskBar = camera.AddComponent<TaskBar>();
		taskBar.taskBar = Blank<Texture>("taskbar");
		// The bottom 50 pixels of the 1280 by 720 screen: 670 + 50 = 720.
		taskBar.taskbarPosition = new Rect(0, 670, 1280, 50);
		camera.AddComponent<TestDrive>();

		GameObject player = Place("Player", "Player", 2, Floor(0), 1, 1);
		UserInput input = player.AddComponent<UserInput>();
		Loop.Set(input, "dp", display);
		player.AddComponent<PlatformerCharacter2D>();
		player.AddComponent<Animator>();
		Lit(player, "player");

		display.ui = input;
		display.sc = sound;
		Loop.Set(display, "computerScreen", Blank<Texture2D>("computer screen"));
		Loop.Set(display, "taskBar", Blank<Texture2D>("desktop taskbar"));
		Loop.Set(display, "background", Blank<Texture2D>("background"));
		Loop.Set(display, "mySkin", Blank<GUISkin>("office skin"));

		// The car is 1 wide and 2 tall at x = 0, so the tests step to x = 0.3 to stand inside it.
		Place("Elevator", "Elevator", 0, Floor(0), 1, 2).AddComponent<Elevator>();
		GameObject phone = Place("Phone", "Phone", 6, Floor(0), 1, 1);
		PhoneTrigger phoneTrigger = phone.AddComponent<PhoneTrigger>();
		phoneTrigger.dc = dialogue;
		phoneTrigger.attentionRing = Place("AttentionRing", "Untagged", 6, Floor(0) + 1);
		// With the player's 1-wide box, the trigger rule |dx| < (1 + 1) / 2 holds only for player
		// x strictly between 3 and 5, which the walk from the start at x = 2 to the phone at x = 6
		// crosses.
		GameObject phoneRing = Place("PhoneRing", "Untagged", 4, Floor(0), 1, 2);
		phoneRing.AddComponent<PhoneRingTrigger>();
		AudioSource ringing = Sound(phoneRing, "phone ring");
		ringing.loop = true;
		ringing.Play();

		tasks.tasks = new List<Computer>();
		for (int n = 0; n < 5; n++) {
			// Computer 0 stands at x = -4 on the ground floor; computers 1 to 4 stand at x = 3,
			// one per floor above.
			Computer computer = Place("Computer" + n, "Computer", n == 0 ? -4 : 3, Floor(n), 1, 2).AddComponent<Computer>();
			Loop.Set(computer, "id", n);
			Loop.Set(computer, "wallpaper", Blank<Texture>("wallpaper" + n));
			Loop.Set(computer, "fName", new[] { "Boss", "IT Desk" });
			Loop.Set(computer, "fSubject", new[] { objectives[n], "Power saving" });
			// The tests expect the NEWLINE marker to be drawn as a line break in the shown
			// message.
			Loop.Set(computer, "fMsg", new[] { "Please " + objectives[n].ToLower() + " today.NEWLINEThanks, Boss",
				"Power off every computer you have used." });
			computer.ObjectiveStatement = objectives[n];
			computer.CompletionStatement = objectives[n] + ": done";
			tasks.tasks.Add(computer);
		}

		for (int n = 0; n < 4; n++) {
			// Coworkers get no collider, so they raise no trigger messages; only floors 0 to 3 get
			// one.
			Place("Coworker" + n, "Coworker", 9, Floor(n)).AddComponent<Coworker>().ID = n;
		}
		GameObject boss = Place("Boss", "Boss", -3, Floor(4));
		Lit(boss, "boss");
		Place("EndRoom", "EndRoom", -7, Floor(4));
		// Placed at y = -20, far below every floor; the tests expect it at y = 17.72 once the last
		// task is done.
		GameObject party = Place("PartyTriggerObject", "Untagged", -7, -20, 1, 1);
		party.AddComponent<partyTrigger>();
		Sound(party, "party cheer");
		Place("Credits", "Untagged", 0, 0).AddComponent<EndGame>();

		Place("DarkRoom", "Untagged", -4, Floor(2), 2, 2).AddComponent<PlayerMatTrigger>();
		// A 2 by 2 box at x = -8: with the player's 1-wide box it overlaps while the player's x
		// lies strictly between -9.5 and -6.5.
		GameObject lobby = Place("Lobby", "Untagged", -8, Floor(0), 2, 2);
		AudioSource[] sources = {
			Sound(lobby, "office_keyboard_loop_02"), Sound(lobby, "elevator music_combined_02"), Sound(lobby, "hotel music")
		};
		// The three sources start playing here; the tests expect their volumes to rise on entering
		// this box and fall to 0 on leaving it.
		Loop.Set(lobby.AddComponent<SoundTriggers>(), "sources", sources);
		foreach (AudioSource source in sources) {
			source.Play();
		}
	}
}
