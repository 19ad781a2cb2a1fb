/*
 * Runs a quest tracked by quest2progress. The gate hides once progress is above 0. During step 1,
 * coming within 1 unit of the staff destroys it and sets step 2. Step 3 pays 100 gold and 55 xp
 * and sets step 4 in the same frame, so the reward is given only once.
 */
using UnityEngine;


public class QuestGarinStaff : MonoBehaviour {

	public int progress;


	public GameObject gate;
	public GameObject staff;
	GameObject player;

	float dist;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("PLAYER");
	}
	
	// Update is called once per frame
	void Update () {

		progress = player.GetComponent<QuestOperator>().quest2progress;



		if (progress > 0) {
			gate.SetActive(false);
		}


		if (progress == 1) {
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Where is that staff again?";
			gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "At Red Man Crypt, North East of here! What, do you need me to write it on your hand?";


			// The distance is refreshed before the pickup check below. The pickup radius here is 1
			// unit, tighter than the 2 used by other quests.
			dist = Vector3.Distance(player.transform.position, staff.transform.position);
		}

		if (dist <= 1 && progress == 1) {
			Destroy(staff);
			player.GetComponent<QuestOperator>().quest2progress = 2;
		}


		if (progress == 2 ) {
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "I got the staff!";
			gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Really? Well, I really didn't think you would be back alive with this! Either way, take your gold.";
		}


		if (progress == 3) {

			GameObject.Find("PLAYER").GetComponent<InventoryScript>().gold += 100;
			GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest2progress = 4;

			GameObject.Find("PLAYER").GetComponent<PlayerScript>().xp += 55;

		}




		if (progress == 4) {
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Do you need any more help?";
			gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Nah, but Tyrone, in the large tower, might need someone of your merrit....";
		}
	}
}
