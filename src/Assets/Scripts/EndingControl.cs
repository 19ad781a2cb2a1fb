using UnityEngine;

//Controls going to main menu at the end of the game
public class EndingControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.W)) {
			// Clears the end-game flag and writes it to disk before MainMenu loads.
			PlayerPrefs.SetInt ("isEndGame", 0);
			PlayerPrefs.Save ();
			Application.LoadLevel ("MainMenu");
		}
	}
}
