// Does the engine's part: builds the objects that a level holds and runs frames.
using System;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Tagged and inactive, so Find and FindGameObjectsWithTag skip the template and Count sees
	/// only its clones, which Instantiate makes active.
	/// </summary>
	static GameObject Prefab(string tag) {
		var prefab = new GameObject(tag) { tag = tag };
		prefab.SetActive(false);
		return prefab;
	}

	public static void BuildSplash() {
		new GameObject("Splash").AddComponent<SplashBehaviour>();
	}

	public static void BuildGame() {
		// Two objects are named hero; Find returns the first active one in creation order, the one
		// under hero_container while that is active.
		var hero = new GameObject("hero");
		hero.transform.parent = new GameObject("hero_container").transform;
		hero.transform.position = new Vector3(1, 2, 0);
		new GameObject("hero").transform.parent = new GameObject("Stage2_container").transform;
		var waves = new GameObject("wave_gen");
		waves.AddComponent<AudioSource>();
		waves.AddComponent<WaveGenerator>().ring_mask = Prefab("Ring");
		new GameObject("MaskOfDoom");
		new GameObject("#mask");
		new GameObject("glow1");
		new GameObject("glow2");
		new GameObject("JellyObstaclesSpawner").AddComponent<JellyObstaclesSpawner>().jelly = Prefab("Enemy");
		new GameObject("FloatingObstacles").AddComponent<FloatingObstaclesSpawner>().obstacle = Prefab("Obstacle");
		new GameObject("EndGame").AddComponent<EndGame>();
		new GameObject("motherShip").AddComponent<motherShipBehaviour>();
	}

	public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	public static void Main(string[] args) {
		BuildSplash();
		while (Application.loadedLevelName != "MainMenu") Engine.Run(Time.deltaTime);
		// LoadLevel empties the level, so BuildGame starts from nothing.
		BuildGame();
		// One frame lets every new behaviour's Start run first.
		Engine.Run(Time.deltaTime);
		foreach (var arg in args) {
			// Any argument other than up or hit must parse as seconds, e.g. 1 runs 50 frames of
			// 0.02; float.Parse throws otherwise.
			if (arg == "up") motherShipBehaviour.levelUp = true;
			else if (arg == "hit") motherShipBehaviour.collided = true;
			else Engine.Run(float.Parse(arg));
			// This frame lets an Update see a flag just set.
			Engine.Run(Time.deltaTime);
			var hero = GameObject.Find("hero");
			var at = hero == null ? "none" : $"({hero.transform.position.x}, {hero.transform.position.y})";
			Console.WriteLine($"{arg}: stage {motherShipBehaviour.activeStage}, lives {motherShipBehaviour.lives}, hero {at}, rings {Count("Ring")}, obstacles {Count("Obstacle")}, jellies {Count("Enemy")}");
		}
	}
}
