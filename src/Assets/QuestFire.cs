/*
 * Runs a quest tracked by quest6progress. The gate shows at step 0 and is destroyed from step 1.
 * At step 1, getting within 2 units of trueIce advances to step 2, which removes it. Step 3 pays
 * 250 gold and 100 xp once, then moves to step 4.
 */
using UnityEngine;


public class QuestFire : MonoBehaviour {

	int progress;


	public GameObject gate;

	public GameObject trueIce;

	public GameObject player;

	float dist;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		progress = GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest6progress;

		if (progress == 0) {
			gate.SetActive(true);
		}

		if (progress >= 1) {
			Destroy(gate);
		}




		if (progress == 1) {
				
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Where is that True Ice again?";
			gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "It is somewhere inside the ice dimension. The portal there is somewhere on the coast of the northern wastes of Solsavire...";


			// Measured only during step 1 and checked right after in the same frame, so a stale
			// distance never advances the step.
			dist = Vector3.Distance(player.transform.position, trueIce.transform.position);

		}
		
		if (progress == 1 && dist < 2) {
			GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest6progress = 2;
		}






		if (progress == 2) {
			Destroy(trueIce);
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "I got the True Ice!";
			gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Good, good. Here. Take this, mortal.";
		}




		// Runs for one frame only: the write of step 4 keeps the reward from repeating.
		if (progress == 3) {

			GameObject.Find("PLAYER").GetComponent<InventoryScript>().gold += 250;
			player.GetComponent<QuestOperator>().quest6progress = 4;

			GameObject.Find("PLAYER").GetComponent<PlayerScript>().xp += 100;
		
		}







		if (progress == 4) {
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "What now?";
			gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Surely my annoying sister, Icilia, must have something that she needs done.";
		}
	
	}
}
