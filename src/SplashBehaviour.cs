/*
 * Waits until the game clock passes repeatGeneration seconds, then loads the MainMenu scene.
 */
using UnityEngine;
public class SplashBehaviour : MonoBehaviour {

    private float lastTimeGenerated;
    public float repeatGeneration = 6f;
	
        void Start () {
	    
	}
	
        void Update () {
		
		// lastTimeGenerated is never assigned, so this fires once Time.time exceeds 6.
		if(Time.time > lastTimeGenerated + repeatGeneration) {
			Application.LoadLevel("MainMenu");
		}

	}
}
