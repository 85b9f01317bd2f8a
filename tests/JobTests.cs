using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The eleven jobs, each played in the office as a player would: walking, keys and clicks.
/// </summary>
public class JobTests {
	/// <summary>
	/// Collects everything the scene prints, from the first frame on, for Count.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	readonly GameObject player;
	readonly DisplayController display;
	readonly TaskController tasks;

	public JobTests() {
		Loop.Reset();
		Console.SetOut(output);
		Office.Build();
		// This frame runs Awake and Start on the whole scene, so each test begins with them
		// already done.
		Loop.Frame();
		player = GameObject.Find("Player");
		display = Find<DisplayController>("Main Camera");
		tasks = Find<TaskController>("GameController");
	}

	static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static void Run(int frames) {
		for (int i = 0; i < frames; i++) {
			Loop.Frame();
		}
	}

	static void Press(KeyCode key) {
		Loop.released.Add(key);
		Loop.Frame();
	}

	static void Click(float x, float y) {
		Loop.click = new Vector2(x, y);
		Loop.Frame();
	}

	static bool Shows(string text) {
		return Loop.drawn.Exists(line => line.EndsWith(text));
	}

	static void Hold(float axis, int frames) {
		Loop.horizontal = axis;
		Run(frames);
		Loop.horizontal = 0;
	}

	Vector3 Position {
		get { return player.transform.position; }
	}

	/// <summary>Holds the arrow towards x until the player stands there, or 300 frames pass.</summary>
	void Walk(float x) {
		// The sign gives full speed, 5 units per second, which is 0.1 units per 20 ms frame; a
		// target already reached gives 0 and no movement.
		Loop.horizontal = Math.Sign(x - Position.x);
		// The 0.05 tolerance is half a frame's step, so targets lie on the 0.1 grid from the start
		// at x = 2: reaching 0.3 takes 17 frames.
		for (int i = 0; i < 300 && Math.Abs(x - Position.x) > 0.05f; i++) {
			Loop.Frame();
		}
		Loop.horizontal = 0;
	}

	void Ride(KeyCode key, int floors) {
		for (int i = 0; i < floors; i++) {
			Press(key);
			// Each floor takes one press plus 70 frames, long enough for the tests to find the car
			// at the next stop.
			Run(70);
		}
	}

	void Answer() {
		Walk(6);
		Press(KeyCode.F);
		// Clicks through at most five lines and stops as soon as the display leaves the dialogue
		// state.
		for (int i = 0; i < 5 && display.currentState == DisplayController.DisplayStates.Dialogue; i++) {
			Click(1, 1);
		}
	}

	void DoTask(int n) {
		Walk(0.3f);
		Ride(KeyCode.W, n);
		Walk(n == 0 ? -4 : 3);
		Press(KeyCode.F);
		// This point lies inside the taskbar rect (0, 670, 1280 by 50); the tests use this click
		// to power the computer off and close its display.
		Click(25, 695);
		Walk(0.3f);
		Ride(KeyCode.S, n);
	}

	int Count(string line) {
		return Array.FindAll(output.ToString().Split('\n'), l => l == line).Length;
	}

	[Fact]
	public void StoryLoadsTenScenesOfSpeakerAndSubtitlePairs() {
		List<Dialogue> scenes = Find<GameController>("GameController").scenes;

		Assert.Equal(10, scenes.Count);
		Assert.All(scenes, scene => Assert.InRange(scene.speaker.Count, 2, 3));
		Assert.All(scenes, scene => Assert.Equal(scene.speaker.Count, scene.subtitles.Count));
		Assert.Equal(new[] { "Boss", "Boss", "You" }, scenes[0].speaker);
		Assert.Equal("Understood. First day, first task.", scenes[0].subtitles[2]);
	}

	[Fact]
	public void ArrowsWalkAndSetSpeedButNotWhileTheComputerIsOpen() {
		Hold(1, 10);
		// Ten frames at 0.1 units move the player from x = 2 to 3, and Speed is |1| = 1.
		Assert.Equal(3f, Position.x, 2);
		Assert.Equal(1f, player.GetComponent<Animator>().GetFloat("Speed"));

		Walk(-4);
		Press(KeyCode.F);
		Hold(1, 10);
		// With the computer open, the held arrow leaves the player at x = -4.
		Assert.Equal(-4f, Position.x, 2);
	}

	[Fact]
	public void WAndSInsideTheCarRideOneFloorAndNothingHappensOutsideOrPastTheEnds() {
		Press(KeyCode.W);
		Run(70);
		// W pressed outside the car leaves the elevator at Floor(0).
		Assert.Equal(Office.Floor(0), GameObject.Find("Elevator").transform.position.y);

		Walk(0.3f);
		Ride(KeyCode.S, 1);
		Assert.Equal(Office.Floor(0), Position.y, 2);

		Press(KeyCode.W);
		// Arrows held during the ride do not move the player off x = 0.3; 30 more frames complete
		// the 70 needed to reach Floor(1).
		Hold(1, 40);
		Assert.Equal(0.3f, Position.x, 2);
		Run(30);
		Assert.Equal(Office.Floor(1), Position.y, 2);

		// Four more presses from floor 1 stop at Floor(4), the top stop.
		Ride(KeyCode.W, 4);
		Assert.Equal(Office.Floor(4), Position.y, 2);
		Ride(KeyCode.S, 1);
		Assert.Equal(Office.Floor(3), Position.y, 2);
	}

	[Fact]
	public void FAtThePhoneOpensTheFirstSceneAndTheLastLineHangsUp() {
		Walk(6);
		Press(KeyCode.F);
		Assert.True(Shows("Welcome aboard. Your desk is the one by the lobby."));
		Hold(-1, 10);
		Assert.Equal(6f, Position.x, 2);

		Press(KeyCode.Space);
		Assert.True(Shows("Read your e-mail, then power the computer off. We save energy here."));
		Click(1, 1);
		Assert.True(Shows("Understood. First day, first task."));
		Assert.Equal(0, Count("GameController plays soundEffects[6]"));

		Click(1, 1);
		// After the last line only the taskbar is drawn, and sound effect 6 plays.
		Assert.Equal(new[] { "texture 0,670 1280x50 taskbar" }, Loop.drawn);
		Assert.NotEqual(0, Count("GameController plays soundEffects[6]"));
		Walk(5);
		Assert.Equal(5f, Position.x, 2);
	}

	[Fact]
	public void OnlyTheTaskComputerOpensItsMailAndPowerOffCompletesTheTask() {
		Walk(0.3f);
		Ride(KeyCode.W, 1);
		Walk(3);
		Press(KeyCode.F);
		Assert.Equal(DisplayController.DisplayStates.None, display.currentState);

		Walk(0.3f);
		Ride(KeyCode.S, 1);
		Walk(-4);
		Press(KeyCode.F);
		Assert.True(Shows("wallpaper0"));
		Assert.True(Shows("Msg: \nPlease read the welcome mail today.\nThanks, Boss"));
		Assert.Equal(2, Loop.drawn.FindAll(line => line.StartsWith("window")).Count);

		Click(1040, 180);
		Run(1);
		Assert.Equal(new[] { "window 190,130 840x400 Message (2/2)" }, Loop.drawn.FindAll(line => line.StartsWith("window")));
		Assert.False(tasks.IsCompleted());

		Click(25, 695);
		Assert.True(tasks.IsCompleted());
		Assert.Equal(DisplayController.DisplayStates.None, display.currentState);
		Assert.NotEqual(0, Count("GameController plays soundEffects[9]"));
	}

	[Fact]
	public void AfterATaskThePhoneRingsOnceAndAnsweringMovesToTheNextTaskAndScene() {
		Answer();
		Press(KeyCode.F);
		Assert.Equal(0, tasks.getCurrentID());

		DoTask(0);
		Walk(6);
		Walk(2);
		Walk(6);
		// Two plays in total: one at build and one after task 0 is done.
		Assert.Equal(2, Count("PhoneRing plays phone ring"));

		Press(KeyCode.F);
		Assert.Equal(1, tasks.getCurrentID());
		Assert.Equal(1, Find<DialogueEngine>("Main Camera").scene);
		Assert.True(Shows("Good work. Take the elevator up one floor."));
		Assert.Null(GameObject.Find("Coworker0"));
		Assert.All(new[] { "Coworker1", "Coworker2", "Coworker3" }, name => Assert.NotNull(GameObject.Find(name)));
	}

	[Fact]
	public void TheDarkRoomLightsThePlayerAndPlaysItsNoiseUntilLeft() {
		MatChanger changer = player.GetComponent<MatChanger>();
		Material main = changer.mainMat;
		Walk(0.3f);
		Ride(KeyCode.W, 2);
		Walk(-4);
		Assert.Same(changer.litMat, player.GetComponent<Renderer>().material);
		Assert.NotEqual(0, Count("GameController plays soundEffects[21]"));

		Walk(0.3f);
		Assert.Same(main, player.GetComponent<Renderer>().material);
		Assert.Equal(1, Count("GameController stops soundEffects[21]"));
	}

	[Fact]
	public void LobbySoundsFadeInOnEnteringAndOutOnLeaving() {
		List<AudioSource> lobby = Office.sounds.FindAll(source => source.gameObject.name == "Lobby");
		Walk(-8);
		Run(320);
		// After 320 frames in the lobby the first source reads 0.4 and the other two read 1.
		Assert.Equal(new[] { 0.4f, 1f, 1f }, lobby.ConvertAll(source => (float)Math.Round(source.volume, 2)));

		Walk(-5);
		Run(180);
		Assert.All(lobby, source => Assert.Equal(0f, source.volume));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheLastTaskStartsThePartyAndTheCreditsLoadAtTheEndOfTheCrawlOrOnEscape(bool escape) {
		Answer();
		for (int n = 0; n < 4; n++) {
			DoTask(n);
			Answer();
		}
		Walk(0.3f);
		Ride(KeyCode.W, 4);
		Walk(3);
		Press(KeyCode.F);
		Click(25, 695);
		GameObject boss = GameObject.Find("Boss");
		AudioSource cheer = Find<AudioSource>("PartyTriggerObject");
		Assert.Equal(-7.17f, boss.transform.position.x);
		Assert.Equal(17.72f, GameObject.Find("PartyTriggerObject").transform.position.y);
		Assert.NotEqual(0, Count("GameController plays soundEffects[20]"));

		Walk(0.3f);
		Ride(KeyCode.S, 4);
		Answer();
		Assert.False(Find<AudioSource>("PhoneRing").loop);
		Walk(0.3f);
		Ride(KeyCode.W, 4);

		Press(KeyCode.Escape);
		Walk(-6.5f);
		Assert.Null(GameObject.Find("EndRoom"));
		Assert.Equal(-11f, boss.transform.position.x);
		Assert.Same(boss.GetComponent<MatChanger>().mainMat, boss.GetComponent<Renderer>().material);
		Assert.Equal(1, Count("PartyTriggerObject plays party cheer"));
		Assert.True(cheer.isPlaying);
		Assert.NotEqual(0, Count("GameController plays music[10]"));
		Assert.Null(Loop.loadedScene);

		if (escape) {
			Press(KeyCode.Escape);
		} else {
			// The credits load after more than 150 frames but within 210 frames of the crawl
			// starting.
			Run(150);
			Assert.Null(Loop.loadedScene);
			Run(60);
		}
		Assert.Equal("Credits", Loop.loadedScene);
	}

	[Fact]
	public void TestDriveLogsTheTasksItWalksThenNoMoreTasks() {
		// Counts the line that the TestDrive added by Build logs during the constructor's frame.
		Assert.Equal(1, Count("No more tasks"));

		DoTask(0);
		// The log is emptied before a second TestDrive is added, so only that component's run
		// remains; the next frame runs its Awake and Start.
		output.GetStringBuilder().Clear();
		GameObject.Find("Main Camera").AddComponent<TestDrive>();
		Loop.Frame();
		Assert.Equal(new[] {
			"Fix the printer queue", "Fix the printer queue: done",
			"Back up the dark room server", "Back up the dark room server: done",
			"File the quarterly report", "File the quarterly report: done",
			"Shut down the last machine", "Shut down the last machine: done",
			"No more tasks", ""
		}, output.ToString().Split('\n'));
	}

	[Fact]
	public void TaskBarDrawsItsTextureEveryFrame() {
		Assert.Contains("texture 0,670 1280x50 taskbar", Loop.drawn);
		Walk(6);
		Press(KeyCode.F);
		Assert.Contains("texture 0,670 1280x50 taskbar", Loop.drawn);
	}
}
