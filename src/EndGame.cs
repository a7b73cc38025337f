using UnityEngine;

public class EndGame : MonoBehaviour {
	
	// The last life is lost on stage 1: back to the main menu.
	public void finishHim () {
		Application.LoadLevel("MainMenu");
	}
}
