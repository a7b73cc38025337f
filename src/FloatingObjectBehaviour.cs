using UnityEngine;

public class FloatingObjectBehaviour : MonoBehaviour {
	
	// Set by motherShipBehaviour: false in stage 3.
	public static bool isStage1 = true;
}
