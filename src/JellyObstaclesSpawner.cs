/*
 * While the static isStage3 is set, this clones jelly here every repeatGeneration seconds; since
 * lastTimeGenerated starts at 0, the first clone comes as soon as Time.time exceeds that interval.
 */
using UnityEngine;

public class JellyObstaclesSpawner : MonoBehaviour {
	
	// Set by motherShipBehaviour: jellies come in stage 3 only.
	public static bool isStage3 = false;
	
	public GameObject jelly;
	
	private float lastTimeGenerated;
	
	public float repeatGeneration = 2f;
	
	void Update () {
		
		if(isStage3 && Time.time > lastTimeGenerated + repeatGeneration) {
			lastTimeGenerated = Time.time;
			Instantiate (jelly, transform.position, transform.rotation);
		}
	}
}
