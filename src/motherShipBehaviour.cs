/*
 * Runs a three-stage game state from static flags that other code raises. Update caches the hero's
 * x and y each frame, then consumes collided and levelUp. A collision costs a life, and losing all
 * three moves down a stage, or ends the game on stage 1. levelUp moves up a stage. stateChange
 * swaps the active containers and glow objects, and sets spawner delays through static fields on
 * the spawner and obstacle classes. Start must find all objects before Update runs.
 */
using UnityEngine;

public class motherShipBehaviour : MonoBehaviour {
    /// <summary>
    /// Stage number from 1 to 3, moved one step at a time by stateChange.
    /// </summary>
    public static int activeStage = 1;
    public static int lives = 3;
    private GameObject stage1;
    private GameObject stage2;
    private GameObject stage3;
	private GameObject maskOfDoom;
    private GameObject wavesOfChuj;
    private GameObject playerMask;

    private GameObject hero;
    private GameObject glow1;
    private GameObject glow2;
    private GameObject jellySpawner;
    /// <summary>
    /// Hero position from the latest Update, used to place the hero or stage1 when stages switch.
    /// </summary>
    private float _x;
    private float _y;

    /// <summary>
    /// Update clears each of these flags once it has handled it.
    /// </summary>
    public static bool collided = false;
    public static bool levelUp = false;
    // Use this for initialization
    void Start () {

        stage1 = GameObject.Find("hero_container");
        stage2 = GameObject.Find("Stage2_container");
		wavesOfChuj = GameObject.Find("wave_gen");
        maskOfDoom = GameObject.Find("MaskOfDoom");
        playerMask = GameObject.Find("#mask");
        // Shows stage1 and hides stage2 and the wave generator. It only needs the objects found
        // above it.
        activateStage1(true);

        hero = GameObject.Find("hero");
        glow1 = GameObject.Find("glow1");
        jellySpawner = GameObject.Find("JellyObstaclesSpawner");
        glow2 = GameObject.Find("glow2");
        glow2.SetActive(false);
    }
	
	/// <summary>
	/// Only 1→2, 2→3, 3→2 and 2→1 are handled; going up on stage 3 or down on stage 1 does nothing.
	/// </summary>
	private void stateChange(bool up) {
        if (activeStage == 1 && up) {
            activateStage2(true);
            glow1.SetActive(false);
            glow2.SetActive(true);

            activeStage++;
            FloatingObstaclesSpawner.minSpawnDelay = 5f;
            FloatingObstaclesSpawner.maxSpawnDelay = 7f;
        }
        else if (activeStage == 2 && up)
        {
            activateStage2(false);
            activateStage3(true);
            // GameObject.Find only returns active objects, so after the container swap this may
            // resolve to a different hero.
            hero = GameObject.Find("hero");
            hero.transform.position = new Vector3(_x, _y, stage1.transform.position.z);

            activeStage++;
            FloatingObstaclesSpawner.minSpawnDelay = 3f;
            FloatingObstaclesSpawner.maxSpawnDelay = 5f;
            JellyObstaclesSpawner.isStage3 = true;
        }
        else if (activeStage == 3 && !up)
        {
            activateStage3(false);
            activateStage1(true);
            // activeStage is still 3 here, so activateStage2 moves stage1 to the cached hero
            // position before the decrement below.
            activateStage2(true);

            hero = GameObject.Find("hero");
            hero.transform.position = new Vector3(_x, _y, stage1.transform.position.z);
            // Enemies are cleared when leaving stage 3.
            GameObject[] gos = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject  go in gos)
            {
                Destroy(go);
            }

            JellyObstaclesSpawner.isStage3 = false;
            FloatingObstaclesSpawner.minSpawnDelay = 5f;
            FloatingObstaclesSpawner.maxSpawnDelay = 7f;
            activeStage--;
            
        }
        else if (activeStage == 2 && !up)
        {
            activateStage2(false);
            activateStage1(true);

            glow1.SetActive(true);
            glow2.SetActive(false);
            FloatingObstaclesSpawner.minSpawnDelay = 2f;
            FloatingObstaclesSpawner.maxSpawnDelay = 6f;
            activeStage--;
        }
    }
    
    private void activateStage1(bool flag) {
        this.stage1.SetActive(flag);
        // stage2 and the wave generator always take the opposite of stage1's state.
        this.stage2.SetActiveRecursively(!flag);
		wavesOfChuj.SetActive(!flag);
    }

    private void activateStage2(bool flag){
		wavesOfChuj.SetActive(flag);
		if(flag && activeStage == 3) {
			stage1.transform.position = new Vector3(_x, _y, stage1.transform.position.z);
		}
	}

    private void activateStage3(bool flag) {
        FloatingObstaclesSpawner.isStage1 = !flag;
        FloatingObjectBehaviour.isStage1 = !flag;
        // Stage 3 hides stage1 and the doom mask and shows stage2 and the jelly spawner; false
        // reverses each.
        this.stage1.SetActiveRecursively(!flag);
        this.stage2.SetActiveRecursively(flag);
        maskOfDoom.SetActive(!flag);
        jellySpawner.SetActive(flag);
    }
    
    // Update is called once per frame
    void Update ()
        {
        _x = hero.transform.position.x;
        _y = hero.transform.position.y;
        if (collided)
        {
            print("#####################  Collision! #####################");
            collided = false;
            // Example: lives 1 becomes 0 and resets to 3. On stage 1, finishHim runs, and the
            // following stateChange(false) has no branch for stage 1.
            lives--;
            if (lives == 0)
            {
                lives = 3;
                if (activeStage == 1)
                {
                    print("end of game");
					GameObject.Find("EndGame").GetComponent<EndGame>().finishHim();
                }
                stateChange(false);
            }

        }
        if (levelUp)
        {
            // A level up also restores full lives.
            levelUp = false;
            lives = 3;
            stateChange(true);
        }
    }
}
