/*
 * Runs one quest, tracked as quest4progress on the PLAYER's QuestOperator, which is read fresh
 * every frame and used to open gates, show and remove pickups, spawn vampires and rewrite dialogue
 * slots 3 and 4. A scout instance (isScout) only handles the early gates. The other instance
 * handles the rest of the quest. Only steps 3→4, 5→6, 7→8, 9→10 and 10→11 are written here: on a
 * pickup within 2 units, on all three vampires gone, and at the end, which saves and leaves to the
 * main menu.
 */
using UnityEngine;


public class OoLQuestTheTemple : MonoBehaviour {


	/// <summary>
	/// A per-frame copy of quest4progress. Writes go straight to QuestOperator, so later checks in
	/// the same frame still see the old step until the next frame.
	/// </summary>
	int progress;

	public bool isScout;

	public GameObject gate1;
	public GameObject gate2;
	public GameObject gate3;

	public GameObject vampire1;
	public GameObject vampire2;
	public GameObject vampire3;


	public GameObject player;

	public GameObject vase;
	public GameObject map;

	public GameObject tower;


	public GameObject amulet;

	/// <summary>
	/// Kept across frames. Every check that compares it with 2 is preceded in the same frame by a
	/// fresh measurement for that step (vase at 3, map at 7, amulet at 9).
	/// </summary>
	float dist;



	/// <summary>
	/// Set once the vampires are enabled, so step 5 enables them in one frame only and never
	/// touches vampires the player has already destroyed.
	/// </summary>
	bool check;



	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		progress = GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest4progress;



		// The scout opens gate1 at step 2, then from step 3 on removes gate2 and destroys its own
		// object.
		if (isScout == true) {

			if (progress == 2) {

				gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Where is that temple again?";
				gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "It is the BLUE FORT near the north coast of this Island! Don't be stupid.";
				Destroy(gate1);

			}




			if (progress >= 3) {

				Destroy(gate2);
				Destroy(gameObject);
			}





		}


		else {

			if (progress >= 3) {
				Destroy(gate2);
				Destroy(gate1);
			}

			if (progress == 3) {
				vase.SetActive(true);

				dist = Vector3.Distance(player.transform.position, vase.transform.position);

				gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Where is that vase again?";
				gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Go through the north gate and follow the road.";

			}

			// The vase is visible only during step 3. The null test relies on Unity's overloaded
			// ==, which treats the vase destroyed on pickup as null.
			if (progress != 3 && vase != null) {

				vase.SetActive(false);

			}


			if (dist < 2 && progress == 3) {

				Destroy(vase);
				GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest4progress = 4;
			}




			if (progress == 4) {

				// At step 4 the dialogue changed is the leader's, found by name every frame, not
				// this object's.
				GameObject leader = GameObject.Find("NPC-OrderOfLightLeader");

				leader.GetComponent<DialogueForNPC>().playerDialogue[3] = "I got the vase!";
				leader.GetComponent<DialogueForNPC>().npcDialogue[4] = "Good, but we have a problem. A group of vampires have appeared near the south gate. Go and slay those menaces!";
			}


			if (progress == 5 && check == false) {

				vampire1.SetActive(true);
				vampire2.SetActive(true);
				vampire3.SetActive(true);
				check = true;
			}





			// Destroyed vampires compare equal to null, so killing all three while at step 5
			// advances the quest to 6.
			if (vampire1 == null && vampire2 == null && vampire3 == null && progress == 5) {
				GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest4progress = 6;
				check = true;
			}


			if (progress == 6) {
				check = true;
				if (vampire1 != null) {
					vampire1.SetActive(false);
				
				}

				if (vampire2 != null) {
					vampire2.SetActive(false);
				
				}


				if (vampire3 != null) {
					vampire3.SetActive(false);
				
				}


				gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "I took care of the vampires.";
				gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Good. You have proven yourself. Go to Solsavire. Find the cavern on the edge of the far north coast. Find the key. Return here with it.";


			}




			if (progress == 7) {
				dist = Vector3.Distance(player.transform.position, map.transform.position);

				gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Where is that key again?";
				gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Go to Solsavire. Find the cavern on the far north coast. Find the key. Return here with it.";
				Destroy(gate3);
			}


			if (dist < 2 && progress == 7) {
				

				Destroy(map);
				GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest4progress = 8;
			}



			if (progress == 8) {

				gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "I got the key!";
				gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "This goes to the Blue Flame Tower, their hideout!. Go to Tyrone in Stonemire. He can take you there. Reach the top, and the answers shall be revealed to you. I can help you no more.";
			}


			// After step 8 the map is removed each frame, in case the player reached step 9
			// without the pickup here.
			if (progress > 8) {
				Destroy(map);
			}


			if (progress == 9) {
				dist = Vector3.Distance(player.transform.position, amulet.transform.position);
			}


			// The tower is enabled here every frame from step 9 on. At step 11 the later
			// SetActive(false) runs after this in the same frame, so the tower ends up hidden.
			if (progress >= 9) {
				tower.SetActive(true);
			}



			if (dist < 2 && progress == 9) {
				GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest4progress = 10;
			}


			// Runs for one frame only, because it writes step 11. Step 11, the teleport and the
			// 200 xp are set before Exit, so the saves made by Exit already include them.
			if (progress == 10) {

				PlayerPrefs.SetInt("isEndGame", 1);

				GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest4progress = 11;


				player.transform.position = new Vector3(-2.238f, 0.129f, -60.5f);

				GameObject.Find("PLAYER").GetComponent<PlayerScript>().xp += 200;

				GameObject.Find("PLAYER").GetComponent<PlayerScript>().Exit();

			}




			if (progress == 11) {
				tower.SetActive(false);
				gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "I saved the Amulet!";
				gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Good work. There is now way to repay you for this.Live Long, Sealbearer!";
			}



		}


	
	}
}
