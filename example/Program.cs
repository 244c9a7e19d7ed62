// Stands in for the engine: builds the game's scene from its scripts, as the scene would hold
// them, with blank objects for the art, then plays it on the commands read from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Builds an object outside the scene; only objects passed to PlayerLoop.Add run their scripts,
	/// can be found by tag and are printed by wait.
	/// </summary>
	static GameObject Marker(string name, float x, float y, float z, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// A road prefab: it moves toward the player, toward negative z.
	static GameObject Road(string name, float speed) {
		// Left out of the scene as a prefab, so only its clones run TreeMovement; the sign is
		// flipped here, so callers pass positive speeds.
		GameObject go = new GameObject(name);
		go.AddComponent<TreeMovement>().objectSpeed = -speed;
		return go;
	}

	/// <summary>
	/// One frame per touch, because each frame clears the touches when it ends.
	/// </summary>
	static void Touch(float x, float y, TouchPhase phase) {
		Input.SetTouches(new Touch { position = new Vector2(x, y), phase = phase });
		PlayerLoop.Frame();
	}

	public static void Main(string[] args) {
		// The car index is stored before any script is added, so spawnPlayer can read it; with no
		// argument GetInt gives 0, and a word that is not a number makes int.Parse throw.
		if (args.Length > 0) {
			PlayerPrefs.SetInt("car", int.Parse(args[0]));
		}
		// Canvas and spawn must be in the scene, since tag lookups search only scene objects.
		PlayerLoop.Add(Marker("canvas", 0, 0, 0, "canvas"));
		PlayerLoop.Add(Marker("spawn", 0, 2, 0, "spawn"));
		GameObject panel = Marker("panel", 0, -10, 0);
		panel.AddComponent<ShowPanel>();
		PlayerLoop.Add(panel);

		GameObject score = new GameObject("score") { tag = "score" };
		score.AddComponent<TimeScore>();
		score.AddComponent<SpeedUp>();
		PlayerLoop.Add(score);
		GameObject platform = Marker("platform", 0, 0, -3);
		platform.AddComponent<TurnCarPlatform>();
		PlayerLoop.Add(platform);

		// Components on game are registered only when it is added at the end, so every field set
		// below is already there when their Awake runs.
		GameObject game = new GameObject("game");
		spawnPlayer player = game.AddComponent<spawnPlayer>();
		player.rotationSpawn = Marker("rotationSpawn", 0, 0, 0);
		player.garageList = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			GameObject car = new GameObject("car" + i);
			car.AddComponent<ButtonControl>();
			car.AddComponent<ValuesPrefabs>().titleOfCar = "car " + i;
			player.garageList[i] = car;
		}
		spawnCar enemies = game.AddComponent<spawnCar>();
		enemies.enemies = new[] { Road("truck", 6), Road("van", 8) };
		enemies.point1 = Marker("lane1", -3, .5f, 40);
		enemies.point2 = Marker("lane2", -1, .5f, 40);
		enemies.point3 = Marker("lane3", 1, .5f, 40);
		enemies.point4 = Marker("lane4", 3, .5f, 40);
		SpawnFence fences = game.AddComponent<SpawnFence>();
		fences.fence = Road("fence", 10);
		fences.point1 = Marker("fenceLeft", -5, 0, 40);
		fences.point2 = Marker("fenceRight", 5, 0, 40);
		SpawnTrees trees = game.AddComponent<SpawnTrees>();
		trees.vegetation = new[] { Road("tree", 10), Road("bush", 10) };
		trees.point1tree = Marker("tree1", -8, 0, 40);
		trees.point2tree = Marker("tree2", -6.5f, 0, 40);
		trees.point3tree = Marker("tree3", 6.5f, 0, 40);
		trees.point4tree = Marker("tree4", 8, 0, 40);
		game.AddComponent<SpawnCollectible>().collectible = Road("collectible", 10);
		game.AddComponent<TouchInput>().comfort = 50;
		PlayerLoop.Add(game);

		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Invariant culture parses "0.5" the same under any locale; a missing argument throws.
			float N(int i) { return float.Parse(words[i], CultureInfo.InvariantCulture); }
			if (words.Length == 0) {
				continue;
			} else if (words[0] == "wait") {
				// Rounded to whole frames: wait 1 plays 60 frames.
				PlayerLoop.Play(N(1));
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "at {0:F2} s:", Time.time));
				foreach (GameObject o in PlayerLoop.Objects) {
					Console.WriteLine("  " + o.name + " " + o.transform.position + " " + o.transform.rotation);
				}
			} else if (words[0] == "swipe") {
				Touch(N(1), N(2), TouchPhase.Began);
				Touch(N(3), N(4), TouchPhase.Ended);
			} else if (words[0] == "move") {
				// As the tests expect, move 1 followed by wait 1 shifts the car by its speed along
				// x, and move 0 stops it.
				player.Move(N(1));
			} else {
				Console.WriteLine("unknown command: " + line);
			}
		}
	}
}
