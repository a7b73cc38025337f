/*
 * Every repeatGeneration seconds, spawns a ring_mask copy at the hero's x and y at depth -4,
 * tilted -90 degrees on x, and plays the attached AudioSource.
 */
using UnityEngine;

    public class WaveGenerator : MonoBehaviour {
	
	public GameObject ring_mask;
	
	private float lastTimeGenerated;
        private Vector3 pos;
	
	public float repeatGeneration = 2f;
	
        void Start () {
	    
	}
	
        void Update () {
		
		if(Time.time > lastTimeGenerated + repeatGeneration) {
			// Storing the time first makes the next wave wait a full interval, e.g. spawns at
			// about 2, 4, 6 seconds.
			lastTimeGenerated = Time.time;
			pos = GameObject.Find("hero").transform.position;
			Instantiate (ring_mask, new Vector3(pos.x,pos.y,-4), Quaternion.Euler(-90f, 0f, 0f));
			gameObject.GetComponent<AudioSource>().Play();
		}

	}
    }
