/*
 * Clones obstacle at this object's position after a random delay between the static minSpawnDelay
 * and maxSpawnDelay, drawing a new delay at each spawn.
 */
using UnityEngine;

public class FloatingObstaclesSpawner : MonoBehaviour {
	
	// Stage 1's delays; motherShipBehaviour sets them for each stage.
	public static float minSpawnDelay = 2f;
	public static float maxSpawnDelay = 6f;
	public static bool isStage1 = true;
	
	public GameObject obstacle;
	
	private float lastTimeGenerated;
	private float spawnDelay;
	
	void Start () {
		spawnDelay = Random.Range(minSpawnDelay, maxSpawnDelay);
	}
	
	void Update () {
		
		// A changed range takes effect only from the next draw.
		if(Time.time > lastTimeGenerated + spawnDelay) {
			lastTimeGenerated = Time.time;
			spawnDelay = Random.Range(minSpawnDelay, maxSpawnDelay);
			Instantiate (obstacle, transform.position, transform.rotation);
		}
	}
}
