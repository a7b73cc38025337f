/*
 * Drives the game through the stub's frame loop and checks stage, lives, spawn delays and the
 * objects found or counted. The constructor resets the shared statics, rebuilds the level and runs
 * one frame; Up and Hit set motherShipBehaviour's flags with a frame each.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class: the tests share static state, so they run one after another.
public class GameTests {
	public GameTests() {
		// Clears objects left by the previous test.
		Application.LoadLevel("");
		Time.time = 0;
		motherShipBehaviour.activeStage = 1;
		motherShipBehaviour.lives = 3;
		FloatingObstaclesSpawner.minSpawnDelay = 2f;
		FloatingObstaclesSpawner.maxSpawnDelay = 6f;
		FloatingObstaclesSpawner.isStage1 = FloatingObjectBehaviour.isStage1 = true;
		JellyObstaclesSpawner.isStage3 = false;
		Program.BuildGame();
		Frame();
	}

	/// <summary>
	/// 0.02 / 0.02 rounds to exactly one frame.
	/// </summary>
	static void Frame() => Engine.Run(Time.deltaTime);

	static void Up() {
		motherShipBehaviour.levelUp = true;
		Frame();
	}

	static void Hit(int times) {
		// One frame per hit, so every collided flag is set with a frame of its own.
		for (; times > 0; times--) {
			motherShipBehaviour.collided = true;
			Frame();
		}
	}

	static (float, float) Delays() => (FloatingObstaclesSpawner.minSpawnDelay, FloatingObstaclesSpawner.maxSpawnDelay);

	[Fact]
	public void SplashLoadsMainMenuAfterSixSeconds() {
		Application.LoadLevel("");
		Program.BuildSplash();
		// The constructor's frame leaves Time.time at 0.02; 295 frames bring it to about 5.92 and
		// 10 more to about 6.12, either side of six.
		Engine.Run(5.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelUpGoesThroughThreeStages() {
		Up();
		Assert.Null(GameObject.Find("glow1"));
		Assert.NotNull(GameObject.Find("glow2"));
		Assert.NotNull(GameObject.Find("wave_gen"));
		Assert.Equal((5f, 7f), Delays());
		Up();
		Assert.Null(GameObject.Find("hero_container"));
		var hero = GameObject.Find("hero");
		Assert.Equal(new Vector3(1, 2, 0), hero.transform.position);
		Assert.Equal((3f, 5f), Delays());
		Assert.False(FloatingObstaclesSpawner.isStage1 || FloatingObjectBehaviour.isStage1);
		Assert.True(JellyObstaclesSpawner.isStage3);
		Up();
		Assert.Equal(3, motherShipBehaviour.activeStage);
	}

	[Fact]
	public void LosingLivesGoesDownAStageAndEndsTheGameOnStage1() {
		Up();
		Up();
		// lastTimeGenerated is still 0, so the first Update with isStage3 set spawns a jelly.
		Engine.Run(3f);
		Assert.NotEqual(0, Program.Count("Enemy"));
		Hit(2);
		Assert.Equal((3, 1), (motherShipBehaviour.activeStage, motherShipBehaviour.lives));
		Hit(1);
		Assert.Equal((2, 3, 0), (motherShipBehaviour.activeStage, motherShipBehaviour.lives, Program.Count("Enemy")));
		Assert.False(JellyObstaclesSpawner.isStage3);
		Assert.Equal((5f, 7f), Delays());
		Hit(3);
		Assert.Equal(1, motherShipBehaviour.activeStage);
		Assert.NotNull(GameObject.Find("glow1"));
		Assert.Equal((2f, 6f), Delays());
		Hit(3);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void WavesDropRingsAtTheHeroInStage2() {
		Engine.Run(3f);
		Assert.Equal(0, Program.Count("Ring"));
		Up();
		Frame();
		var ring = Assert.Single(GameObject.FindGameObjectsWithTag("Ring"));
		// With the hero at (1, 2, 0), the ring is expected at its x and y with z of -4.
		Assert.Equal(new Vector3(1, 2, -4), ring.transform.position);
		Assert.Equal(new Vector3(-90, 0, 0), ring.transform.rotation.eulerAngles);
		Assert.True(GameObject.Find("wave_gen").GetComponent<AudioSource>().isPlaying);
		Engine.Run(2.1f);
		Assert.Equal(2, Program.Count("Ring"));
	}

	[Fact]
	public void SpawnersKeepTheStageDelaysAndNoJelliesBeforeStage3() {
		Up();
		var times = new List<float>();
		// 1500 frames are 30 s; the first delay was drawn in Start from 2 to 6 s and later ones,
		// after Up, from 5 to 7 s, so spawns come by about 6, 13, 20 and 27 s.
		for (int frame = 0; frame < 1500; frame++) {
			Frame();
			if (Program.Count("Obstacle") > times.Count) times.Add(Time.time);
		}
		Assert.True(times.Count > 2);
		for (int i = 1; i < times.Count; i++) Assert.True(times[i] - times[i - 1] >= 5f);
		Assert.Equal(0, Program.Count("Enemy"));
	}
}
