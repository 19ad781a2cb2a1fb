/*
 * Reads quest7progress each frame, hides gateOne from step 1 on, and at exactly step 1 rewrites
 * dialogue slots 3 and 4.
 */
using UnityEngine;

public class QuestDarkfall : MonoBehaviour {



	public int progress;

	public GameObject gateOne;
	public GameObject gateTwo;
	public GameObject gateThree;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		progress = GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest7progress;

	
		if (progress == 1) {
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Where is Darkfall Cave again?";
			gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Darkfall Cave is .";
		}



		if (progress >= 1) {
			gateOne.SetActive(false);
		}
		
	}
}
