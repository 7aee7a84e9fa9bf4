// The start: does Unity's part. It builds scene 0 and runs one frame for each line typed.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main () {
		// Scene must be in place before LoadLevel, which calls Engine.load with the level number;
		// a null delegate there would throw.
		Engine.load = Scene;
		Application.LoadLevel (0);
		Engine.Frame ();
		// Reading stops at end of input, or once Application.Quit has set Engine.quit.
		for (string line; !Engine.quit && (line = Console.ReadLine ()) != null;) {
			Line (line);
		}
	}

	/// <summary>
	/// A number runs that many frames, so 0 or a negative number runs none; any other line has its
	/// effect and then runs one frame. A press from "click" (mouse button 0) or a KeyCode name
	/// lasts only that frame, since Frame clears Input.pressed. "pause" and "resume" send
	/// OnApplicationPause with true or false, and other non-empty text goes out as a message of
	/// that name to every active object.
	/// </summary>
	public static void Line (string line) {
		int frames;
		KeyCode key;
		if (!int.TryParse (line, out frames)) {
			frames = 1;
			if (line == "click") {
				Input.pressed.Add (0);
			} else if (Enum.TryParse (line, out key)) {
				Input.pressed.Add (key);
			} else if (line != "") {
				object arg = line == "pause" ? true : line == "resume" ? false : null;
				string message = arg == null ? line : "OnApplicationPause";
				Engine.Live ().ForEach (g => g.SendMessage (message, arg));
			}
		}
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Engine.Frame ();
		}
	}

	static T Add<T> (string name, string tag = "") where T : Component, new() {
		return new GameObject (name) { tag = tag }.AddComponent<T> ();
	}

	public static void Scene (int level) {
		Add<AppManager> ("AppManager");
		Add<GameFeat> ("GameFeat");
		Add<ScoreBoard> ("ScoreBoard");
		Add<NendController> ("NendController");
		Add<NendAdBanner> ("NendAdBanner");
		Add<NendAdIcon> ("NendAdIcon");
		Add<AdMobManager> ("AdMobManager");
		Add<Capture> ("Capture");

		var panel = new GameObject ("Result");
		// It is made inactive before its components are added, so Result and Buttons get no Awake
		// or OnEnable until the panel is shown.
		panel.SetActive (false);
		var result = panel.AddComponent<Result> ();
		panel.AddComponent<Buttons> ();
		result.scoreText = Add<Text> ("ScoreText");
		result.bestText = Add<Text> ("BestText");

		var camera = Add<Camera> ("Main Camera", "MainCamera");
		camera.transform.position = new Vector3 (3, 1, -10);
		camera.gameObject.AddComponent<CameraControl> ().result = panel;

		// Four floors at x 0, 10, 20 and 30, each 8 wide and 0.2 thick, leave 2-unit gaps and have
		// their tops at y 0.1, where the Runner starting at y 0.5 lands; the last one is tagged
		// LeadFloor.
		for (int i = 0; i < 4; i++) {
			var floor = Add<Collider> ("Floor", i == 3 ? "LeadFloor" : "");
			floor.transform.position = new Vector3 (i * 10, 0, 0);
			floor.transform.localScale = new Vector3 (8, 0.2f, 1);
			var spawner = floor.gameObject.AddComponent<Spawner> ();
			spawner.minHeight = -1;
			spawner.maxHeight = 1;
			spawner.minDistance = 1;
			spawner.maxDistance = 3;
			spawner.minLength = 3;
			spawner.maxLength = 8;
		}

		var runner = Add<Rigidbody> ("Runner").gameObject;
		runner.transform.position = new Vector3 (0, 0.5f, 0);
		runner.AddComponent<Animator> ();
		runner.AddComponent<AudioSource> ().clip = new AudioClip { name = "step" };
		var player = runner.AddComponent<PlayerRun> ();
		player.pow = 10;
		player.maxspeed = 5;
		player.jumpspeed = 5;
		player.jumpSound = new AudioClip { name = "jump" };
		player.landSound = new AudioClip { name = "land" };
		player.scoreText = Add<Text> ("Score");
		player.result = result;
	}
}
