/*
 * Repeatable fetch quest driven by quest9progress. Step 1 checks the inventory for item 2. Step 2
 * pays out once and moves to step 3. Step 3 runs a cooldown that is mirrored into
 * QuestOperator.alchemyResetTime, so it persists. After 2100 s it resets to step 0 so the quest
 * can be taken again.
 */
using UnityEngine;


public class QuestAlchemyFetchQuest : MonoBehaviour {



	public int progress;
	
	GameObject player;
	
	
	public float timer;
	
	public bool check;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("PLAYER");
		timer = player.GetComponent<QuestOperator>().alchemyResetTime;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		progress = player.GetComponent<QuestOperator>().quest9progress;
		
		
		// Below step 3 the cooldown is cleared. At step 0, set at 2100 s, this clears it on the
		// following frame.
		if (progress < 3) {
			timer = 0f;
			player.GetComponent<QuestOperator>().alchemyResetTime = timer;
		}
		
		
		else {
			player.GetComponent<QuestOperator>().alchemyResetTime = timer;
		}
		
		
		if (progress == 1) {
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "I got the Dust";
			
			check = false;
			// Scans inventory slots 0 to 19 for item id 2; only the dialogue changes, and no item
			// is removed.
			for (int i = 0; i < 20; i++) {
				
				
				if (player.GetComponent<InventoryScript>().items[i] == 2) {
					
					check = true;
				}
				
			}
			
			if (check == false) {
				gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "No you don't! Go and get some!";
			}
			
			
			if (check == true) {
				gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Finally! Thank you! Have some coin!";
			}
			
		}
		
		// Runs for one frame only, because it immediately sets step 3. The guild rank is raised
		// only from 0 to 1.
		if (progress == 2) {
			
			
			player.GetComponent<InventoryScript>().gold += 15;
			
			GameObject.Find("PLAYER").GetComponent<PlayerScript>().xp += 1;
			
			
			if (player.GetComponent<PlayerScript>().magesGuildRank == 0) {
				player.GetComponent<PlayerScript>().magesGuildRank = 1;
			}
			
			
			progress = 3;
			player.GetComponent<QuestOperator>().quest9progress = progress;
		}
		
		
		
		if (progress == 3) {
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Need more Dust?";
			gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "No, not right now.";
			
			timer += Time.deltaTime;
		}
		
		
		if (timer >= 2100) {
			progress = 0;
			player.GetComponent<QuestOperator>().quest9progress = progress;
		}
		
		
		
		if (progress == 0 && player.GetComponent<PlayerScript>().magesGuildRank == 1) {
			gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Need more Dust?";
			gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Yes, yes, I do! Go get some!";
		}
		
		
		
		
		
	}
}
