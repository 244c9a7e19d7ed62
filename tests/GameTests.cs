/*
 * Checks the game's scripts one at a time by building small scenes in the player loop, stepping it
 * by frames or seconds, and asserting on the objects that Instantiate adds, picked out by their
 * "(Clone)" name suffix. The scene, time, PlayerPrefs and touches are static, so the constructor
 * resets them before each test and the assembly attribute keeps tests from running at once.
 * Prefabs and marker points are made outside the scene, so their scripts never run and they never
 * appear in PlayerLoop.Objects. Where a script logs, standard output is captured and compared line
 * by line.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its own scene on the engine stand-in and plays it at 60 frames a second.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for every test, so this clears the objects, scripts, frame
	/// count, time, PlayerPrefs and touches that the previous test left behind.
	/// </summary>
	public GameTests() {
		PlayerLoop.Reset();
	}

	/// <summary>
	/// The object enters the scene before AddComponent, so the component is registered at once and
	/// its Awake runs inside this call, before the caller sets any field.
	/// </summary>
	static T Add<T>(string tag = "Untagged") where T : Component, new() {
		GameObject go = new GameObject(typeof(T).Name) { tag = tag };
		PlayerLoop.Add(go);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Kept out of the scene: only its position is read, and it never counts among Spawned.
	/// </summary>
	static GameObject Point(Vector3 position) {
		GameObject go = new GameObject("point");
		go.transform.position = position;
		return go;
	}

	static GameObject[] Spawned() {
		return PlayerLoop.Objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
	}

	/// <summary>
	/// Prefabs get scale 2 and a yaw of 10 degrees per index, and the rotation marker a yaw of 180,
	/// so the assertions can tell which scale and rotation a clone took.
	/// </summary>
	static spawnPlayer Garage() {
		spawnPlayer spawner = Add<spawnPlayer>();
		spawner.rotationSpawn = new GameObject("rotationSpawn");
		spawner.rotationSpawn.transform.Rotate(new Vector3(0, 1, 0), 180);
		spawner.garageList = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			GameObject car = new GameObject("car" + i);
			car.transform.localScale = new Vector3(2, 2, 2);
			car.transform.Rotate(new Vector3(0, 1, 0), 10 * i);
			car.AddComponent<ButtonControl>();
			car.AddComponent<ValuesPrefabs>().titleOfCar = "car" + i;
			spawner.garageList[i] = car;
		}
		return spawner;
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void SpawnPlayerPicksTheSavedCar(int car) {
		// Set before the spawner is added, so the index is there whether its Awake or its Start
		// reads it.
		PlayerPrefs.SetInt("car", car);
		spawnPlayer spawner = Garage();
		PlayerLoop.Frame();
		GameObject clone = Assert.Single(Spawned());
		Assert.Equal("car" + car, clone.GetComponent<ValuesPrefabs>().titleOfCar);
		Assert.Equal(new Vector3(0, .686f, -3.041f), clone.transform.position);
		Assert.Equal(new Vector3(1, 1, 1), clone.transform.localScale);
		// Cars 0 to 2 are expected to take rotationSpawn's rotation, and cars 3 and 4 the
		// 30-degree rotation of garageList[3].
		GameObject rotationFrom = car < 3 ? spawner.rotationSpawn : spawner.garageList[3];
		Assert.Equal(rotationFrom.transform.rotation, clone.transform.rotation);
		// Instantiate copies components, so spawner.player must be the clone's ButtonControl, not
		// the prefab's.
		Assert.Same(clone.GetComponent<ButtonControl>(), spawner.player);
	}

	[Fact]
	public void SpawnPlayerSpawnsNothingForAnUnknownCar() {
		// 5 is one past the last of the five garage slots.
		PlayerPrefs.SetInt("car", 5);
		spawnPlayer spawner = Garage();
		PlayerLoop.Frame();
		Assert.Empty(Spawned());
		Assert.Null(spawner.player);
	}

	[Fact]
	public void MoveSteersTheSpawnedCarAndZeroStopsIt() {
		spawnPlayer spawner = Garage();
		// PlayerPrefs were reset, so GetInt gives 0 and car0 is spawned at x = 0.
		PlayerLoop.Frame();
		Transform car = spawner.player.transform;
		spawner.Move(1);
		// 60 frames of speed * 1/60 each move the car by speed along x; after Move(0) the next 60
		// frames leave it there.
		PlayerLoop.Play(1);
		Assert.Equal(spawner.player.speed, car.position.x, 3);
		spawner.Move(0);
		PlayerLoop.Play(1);
		Assert.Equal(spawner.player.speed, car.position.x, 3);
	}

	[Fact]
	public void SpawnCarPutsOneOrTwoEnemiesOnDistinctLanes() {
		TimeScore score = Add<TimeScore>("score");
		spawnCar spawner = Add<spawnCar>();
		spawner.enemies = new[] { new GameObject("truck"), new GameObject("van") };
		Vector3[] lanes = { new Vector3(-3, 0, 30), new Vector3(-1, 0, 30), new Vector3(1, 0, 30), new Vector3(3, 0, 30) };
		spawner.point1 = Point(lanes[0]);
		spawner.point2 = Point(lanes[1]);
		spawner.point3 = Point(lanes[2]);
		spawner.point4 = Point(lanes[3]);
		float first = 0;
		int rounds = 0;
		// 600 frames are 10 s; the objects added during a frame are those past the count taken
		// just before it.
		for (int frame = 0; frame < 600; frame++) {
			int before = PlayerLoop.Objects.Count;
			PlayerLoop.Frame();
			Vector3[] made = PlayerLoop.Objects.Skip(before).Select(o => o.transform.position).ToArray();
			if (made.Length > 0) {
				// Only the first round's time is kept; rounds counts the frames that added
				// enemies.
				first = rounds++ == 0 ? Time.time : first;
				Assert.InRange(made.Length, 1, 2);
				Assert.Equal(made.Length, made.Distinct().Count());
				Assert.All(made, p => Assert.Contains(p, lanes));
			}
		}
		// The first round must come between 1 s and 2 s, with two frames of slack, and at least 7
		// rounds in the 10 s.
		Assert.InRange(first, 1f, 2f + 2 * PlayerLoop.FrameTime);
		Assert.True(rounds >= 7);
		// The spawner is expected to hold the TimeScore on the object tagged "score".
		Assert.Same(score, spawner.scoreScript);
	}

	[Fact]
	public void SpawnFenceSpawnsAPairAtOnceAndEvery049Seconds() {
		SpawnFence spawner = Add<SpawnFence>();
		spawner.fence = new GameObject("fence");
		spawner.fence.transform.Rotate(new Vector3(0, 1, 0), 90);
		spawner.point1 = Point(new Vector3(-4, 0, 40));
		spawner.point2 = Point(new Vector3(4, 0, 40));
		// The first frame spawns the pair at once, in point order, each with the prefab's
		// 90-degree rotation.
		PlayerLoop.Frame();
		GameObject[] fences = Spawned();
		Assert.Equal(2, fences.Length);
		Assert.Equal(spawner.point1.transform.position, fences[0].transform.position);
		Assert.Equal(spawner.point2.transform.position, fences[1].transform.position);
		Assert.All(fences, f => Assert.Equal(spawner.fence.transform.rotation, f.transform.rotation));
		// Play rounds to whole frames: 0.48 s is 28.8, so 29 frames, ending at Time.time 0.5 with
		// no new pair; 0.05 s adds 3 frames, reaching 0.55, and the second pair.
		PlayerLoop.Play(0.48f);
		Assert.Equal(2, Spawned().Length);
		PlayerLoop.Play(0.05f);
		Assert.Equal(4, Spawned().Length);
	}

	[Fact]
	public void SpawnTreesSpawnsAtTheTreePointsAboutEverySecond() {
		SpawnTrees spawner = Add<SpawnTrees>();
		spawner.vegetation = new[] { new GameObject("tree"), new GameObject("bush") };
		Vector3[] points = { new Vector3(-6, 0, 40), new Vector3(-5, 0, 40), new Vector3(5, 0, 40), new Vector3(6, 0, 40) };
		spawner.point1tree = Point(points[0]);
		spawner.point2tree = Point(points[1]);
		spawner.point3tree = Point(points[2]);
		spawner.point4tree = Point(points[3]);
		// 0.9 s is 54 frames with nothing spawned; the next 5 s must give 5 to 10 spawns, all on
		// the four points.
		PlayerLoop.Play(0.9f);
		Assert.Empty(Spawned());
		PlayerLoop.Play(5);
		GameObject[] trees = Spawned();
		Assert.InRange(trees.Length, 5, 10);
		Assert.All(trees, t => Assert.Contains(t.transform.position, points));
	}

	[Fact]
	public void SpawnCollectibleSpawnsEveryOtherThirtySeconds() {
		SpawnCollectible spawner = Add<SpawnCollectible>();
		spawner.collectible = new GameObject("coin");
		// 29.9 s is 1794 frames with nothing; 0.2 s more (12 frames) crosses 30 s and must give
		// one coin at a whole x from -3 to 3, y .55, z 35.
		PlayerLoop.Play(29.9f);
		Assert.Empty(Spawned());
		PlayerLoop.Play(0.2f);
		Vector3 at = Assert.Single(Spawned()).transform.position;
		Assert.Contains(at.x, new float[] { -3, -2, -1, 0, 1, 2, 3 });
		Assert.Equal(.55f, at.y);
		Assert.Equal(35, at.z);
		// The next 30 s add none and the 30 s after that add the second coin.
		PlayerLoop.Play(30);
		Assert.Single(Spawned());
		PlayerLoop.Play(30);
		Assert.Equal(2, Spawned().Length);
	}

	[Fact]
	public void TreeMovementMovesAlongItsOwnZ() {
		TreeMovement tree = Add<TreeMovement>();
		tree.objectSpeed = 2;
		// A 90-degree yaw turns the object's z axis onto world +x, so 1 s at speed 2 ends at x = 2
		// with z unchanged.
		tree.transform.Rotate(new Vector3(0, 1, 0), 90);
		PlayerLoop.Play(1);
		Assert.Equal(2, tree.transform.position.x, 3);
		Assert.Equal(0, tree.transform.position.z, 3);
	}

	/// <summary>
	/// Each phase gets its own frame, because Frame clears the touches when it ends.
	/// </summary>
	static void Swipe(float x1, float y1, float x2, float y2) {
		Input.SetTouches(new Touch { position = new Vector2(x1, y1), phase = TouchPhase.Began });
		PlayerLoop.Frame();
		Input.SetTouches(new Touch { position = new Vector2(x2, y2), phase = TouchPhase.Ended });
		PlayerLoop.Frame();
	}

	[Fact]
	public void TouchInputLogsOneFingerSwipesAndTaps() {
		Add<TouchInput>().comfort = 50;
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Debug.Log writes to standard output, so the log is captured here, and the finally block
		// restores the console even if a frame throws.
		Console.SetOut(log);
		try {
			Swipe(100, 100, 400, 120);
			Swipe(400, 120, 100, 100);
			Swipe(100, 100, 120, 400);
			Swipe(120, 400, 100, 100);
			Swipe(100, 100, 110, 100);
			Swipe(100, 500, 300, 380);
			Swipe(500, 100, 380, 300);
			Touch down = new Touch { position = new Vector2(100, 100), phase = TouchPhase.Began };
			Touch up = new Touch { position = new Vector2(400, 120), phase = TouchPhase.Ended };
			// Two fingers at once; no line is expected for this swipe.
			Input.SetTouches(down, down);
			PlayerLoop.Frame();
			Input.SetTouches(up, up);
			PlayerLoop.Frame();
		} finally {
			Console.SetOut(console);
		}
		// Expected: a drag toward larger x logs "left", toward smaller x "right", toward larger y
		// "bottom", toward smaller y "top", a 10-pixel move with comfort 50 "1 touch", and each
		// diagonal follows its longer axis.
		Assert.Equal(new[] { "left", "right", "bottom", "top", "1 touch", "left", "bottom" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void ShowPanelMovesUnderTheCanvasToTheSpawnMarker() {
		GameObject canvas = new GameObject("canvas") { tag = "canvas" };
		// The spawn marker lies away from the canvas, so the panel's move to it shows; 1.05 s is
		// 63 frames, expected to be enough for the move to finish.
		canvas.transform.position = new Vector3(5, 5, 0);
		GameObject spawn = new GameObject("spawn") { tag = "spawn" };
		spawn.transform.position = new Vector3(1, 2, 3);
		PlayerLoop.Add(canvas);
		PlayerLoop.Add(spawn);
		ShowPanel panel = Add<ShowPanel>();
		PlayerLoop.Play(1.05f);
		Assert.Same(canvas.transform, panel.transform.parent);
		// Compared at two decimals, since the world position goes through the canvas transform and
		// back in floats.
		Assert.Equal("(1.00, 2.00, 3.00)", panel.transform.position.ToString());
	}

	[Fact]
	public void TurnCarPlatformTurnsHalfADegreeAFrameAboutY() {
		TurnCarPlatform platform = Add<TurnCarPlatform>();
		// 60 frames of half a degree give 30 degrees, whose quaternion is (0, sin 15°, 0, cos
		// 15°).
		PlayerLoop.Play(1);
		// 30 degrees about y.
		Assert.Equal("(0.000, 0.259, 0.000, 0.966)", platform.transform.rotation.ToString());
	}

	[Fact]
	public void SpeedUpAddsUpTheFrameTimes() {
		SpeedUp speedUp = Add<SpeedUp>();
		PlayerLoop.Play(2);
		// 120 frames of 1/60 s each; three decimals absorb the error of summing floats.
		Assert.Equal(2, speedUp.timer, 3);
	}
}
