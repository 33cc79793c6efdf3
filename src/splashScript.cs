using UnityEngine;

public class splashScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The splash stays three seconds before the start screen loads.
		Invoke("StartGame", 3f);
	}

	void StartGame() {
		Application.LoadLevel("startscreen");
	}
}
