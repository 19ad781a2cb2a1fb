/*
 * Drives the title menu. Start hides the load button when saveDataTrue is 0 and jumps straight to
 * the Ending scene when isEndGame is 1. The buttons lead from the start screen to the default
 * screen, then to a confirmation panel before character creation.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {
	public GameObject loadButton;
	public GameObject startScreen;
	public GameObject defaultScreen;
	public GameObject areYouSure;
	// Use this for initialization
	void Start () {
		int savedDataTrue = PlayerPrefs.GetInt("saveDataTrue");
		int isEndGame = PlayerPrefs.GetInt("isEndGame");
		// A missing key reads as 0, so the load button is hidden on a first run.
		if(savedDataTrue == 0){
			loadButton.SetActive(false);
		}
		if(isEndGame == 1){
			Application.LoadLevel("Ending");
		}
	}
	

	public void StartMenuClick(){
		startScreen.SetActive(false);
		defaultScreen.SetActive(true);
	}
	public void LoadGameClick(){
		Application.LoadLevel("MainGame");
	}
	
	public void StartGameClick(){
		
		defaultScreen.SetActive(false);
		areYouSure.SetActive(true);
		
	}
	
	/// <summary>
	/// Only reached after StartGameClick shows the confirmation panel; Cancel returns to the
	/// default screen instead.
	/// </summary>
	public void Confirm(){
		
		
		Application.LoadLevel("CharacterCreation");
		
		
	}

	public void Cancel(){
		
		defaultScreen.SetActive(true);
		areYouSure.SetActive(false);
		
	}
	
	public void Exit(){
		
		Application.Quit();
		
	}


}
