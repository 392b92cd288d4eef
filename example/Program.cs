/*
 * Runs the game as a console loop over the stub engine. Main turns each input line into one of
 * these: keys held for some frames, a screen click, a click on a named object, or a printout.
 * After every line it prints the level name, the GUI box texts and the player's position and
 * hidden flag. start registers the levels as builder delegates in index order and queues the first
 * one. run then drives Application.frame once per frame with the held keys, and level1 builds its
 * scene from put and shape, wiring components and fields by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game {
	public static void start() {
		Application.levels = new() {
			("MainMenu", () => put("Menu").AddComponent<MainMenu>()),
			("Level1", level1),
			("GameOver", () => put("Menu").AddComponent<GameOver>()),
			("YouWin", youWin)
		};
		Application.quitRequested = false;
		Time.time = 0;
		// LoadLevel only queues index 0, MainMenu; the frame run next builds the menu at its end,
		// and Start runs on the following frame.
		Application.LoadLevel(0);
		run(1);
	}

	public static void run(int frames, params KeyCode[] keys) {
		for (int i = 0; i < frames && !Application.quitRequested; i++) {
			// The same key set is held for every frame of the run, so GetKeyDown fires only on the
			// first of them.
			Input.held = new(keys);
			int level = Application.loadedLevel;
			Application.frame();
			if (level != Application.loadedLevel) Console.WriteLine("level: " + Application.loadedLevelName);
		}
	}

	public static void click(float x, float y) {
		// GUI.Button reads this point during OnGUI of the frame below, and the frame then clears
		// it.
		Input.click = new Vector3(x, y, 0);
		run(1);
	}

	public static void click(string name) {
		GameObject.Find(name)?.SendMessage("OnMouseDown");
		run(1);
	}

	static GameObject put(string name, float x = 0, float z = 0, string tag = "Untagged") {
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	/// <summary>
	/// The stub only matches shapes of the same class, so the player gets both a Collider and a
	/// Collider2D to meet 3D triggers and the 2D door.
	/// </summary>
	static GameObject shape<T>(GameObject o, float radius, bool trigger = false) where T : Shape, new() {
		var s = o.AddComponent<T>();
		s.radius = radius;
		s.isTrigger = trigger;
		return o;
	}

	static void level1() {
		var player = shape<Collider2D>(shape<Collider>(put("Player", 0, 0, "Player"), 0.5f), 0.5f);
		player.AddComponent<PlayerScript>();
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		put("Model").AddComponent<Renderer>().transform.parent = player.transform;
		float[] clothes = { 2, 3, -2, -3, -4 };
		for (int i = 0; i < 5; i++) shape<Collider>(put("Clothes" + i, 0, clothes[i], "clothes"), 0.5f, true);
		shape<Collider>(put("MainDoor", 0, -5, "MainDoor"), 0.5f, true);
		shape<Collider>(put("Bed", -5, 0), 1).AddComponent<BedScript>();
		shape<Collider>(put("Shower", 5, 0), 1).AddComponent<ShowerScript>();
		shape<Collider>(put("Wardrobe", 0, 5), 0.5f).AddComponent<WardrobeScript>();

		shape<Collider>(put("Office", 0, 14), 5);
		var husband = shape<Collider>(put("Husband", 0, 14), 0.3f);
		husband.AddComponent<NavMeshAgent>();
		var w0 = put("Waypoint0", -2, 14).AddComponent<Waypoint>();
		var w1 = put("Waypoint1", 2, 14).AddComponent<Waypoint>();
		// neighbours is non-public, so it is filled by reflection.
		var neighbours = typeof(Waypoint).GetField("neighbours", BindingFlags.NonPublic | BindingFlags.Instance);
		neighbours.SetValue(w0, new List<Waypoint> { w1 });
		neighbours.SetValue(w1, new List<Waypoint> { null });
		husband.AddComponent<HusbandContainerScript>().waypoints = new() { w0.transform, w1.transform };

		var camera = put("Camera", 0, -6).AddComponent<CameraScroll>();
		camera.transform.position += Vector3.up * 10;
		camera.player = player.transform;
		var lamp = put("Lamp", 8, 6);
		lamp.AddComponent<Light>().intensity = 2.5f;
		lamp.AddComponent<LightScript>();
		var door = shape<Collider2D>(put("Door", 3, 0), 0.5f, true);
		door.transform.parent = put("Hinge", 4, 0).transform;
		door.AddComponent<VerticalDoor>();

		var guard = put("Guard", -9, -4).AddComponent<HusbandScript>();
		guard.gameObject.AddComponent<Rigidbody2D>();
		guard.waypoint = new[] { put("GuardPost0", -9, -4).transform, put("GuardPost1", -6, -4).transform };
		guard.pauseDuration = 0.5f;
		put("Box", 6, -6).AddComponent<MoveLook>();
		var cat = put("Cat", 8, 0);
		cat.AddComponent<NavMeshAgent>();
		cat.AddComponent<PlayerContainerScript>().destination = lamp.transform;
	}

	static void youWin() {
		put("Menu").AddComponent<MenuScript>();
		put("TryAgain", -2, 0).AddComponent<TryAgain>();
		put("Quit", 2, 0).AddComponent<QuitScript>();
	}

	static void Main() {
		start();
		for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;) {
			// The appended empty word keeps w[1] in range for one-word commands, so w[^2] is the
			// last real word: "hold UpArrow LeftArrow 10" gives w[^2] = "10" and w[1..^2] =
			// UpArrow, LeftArrow.
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
			try {
				switch (w[0]) {
					case "hold": run(int.Parse(w[^2]), w[1..^2].Select(Enum.Parse<KeyCode>).ToArray()); break;
					// The second, keyless frame makes the next tap of the same key a fresh press.
					case "tap": run(1, Enum.Parse<KeyCode>(w[1])); run(1); break;
					case "frames": run(int.Parse(w[1])); break;
					// "click 400 345" has four words once the empty one is appended; "click
					// TryAgain" has three.
					case "click" when w.Length > 3: click(float.Parse(w[1]), float.Parse(w[2])); break;
					case "click": click(w[1]); break;
					case "show": show(GameObject.Find(w[1])); break;
					// The array is a snapshot, so handlers may add or remove objects while it is
					// walked.
					case "gizmos": foreach (var o in Application.objects.ToArray()) o.SendMessage("OnDrawGizmos"); break;
				}
			} catch (SystemException e) {
				Console.WriteLine(e.Message);
			}
			// The boxes come from the last frame's OnGUI, so show and gizmos reprint them
			// unchanged.
			Console.WriteLine($"[{Application.loadedLevelName}] {string.Join(" | ", GUI.boxes)}");
			var player = GameObject.FindGameObjectWithTag("Player");
			if (player != null) Console.WriteLine($"player at {player.transform.position}, hidden: {player.GetComponent<PlayerScript>().invisible}");
		}
	}

	/// <summary>
	/// Each optional part is printed only when that component exists, and the renderer is also
	/// looked for in children.
	/// </summary>
	static void show(GameObject o) {
		var t = o.transform;
		Console.WriteLine($"{o.name} at {t.position}, forward {t.forward}, up {t.up}"
			+ (o.GetComponent<Light>() is Light light ? $", intensity {light.intensity:F2}" : "")
			+ (t.GetComponentInChildren<Renderer>() is Renderer model ? $", alpha {model.material.color.a:F2}" : "")
			+ (o.GetComponent<Animator>() is Animator animator ? $", isMoving {animator.GetBool("isMoving")}" : "")
			+ (o.GetComponent<AudioSource>() is AudioSource audio ? $", sound played {audio.isPlaying}" : ""));
	}
}
