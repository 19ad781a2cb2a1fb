/*
 * Every quarter second this checks the distance to the player. Within 2 units the NPC turns to
 * face the player on the Y axis only and registers itself as the current NPC on the player's
 * DialogueScriptOperator. Farther away it snaps to a random heading, at most once every three
 * seconds. Its model is hidden beyond 30 units. The public fields are the settings
 * DialogueScriptOperator copies when dialogue opens.
 */
using UnityEngine;
using UnityEngine.UI;

//Controls dialogue
public class DialogueForNPC : MonoBehaviour {

	private float dist;
	public GameObject player;
	public string[] playerDialogue;
	public string[] npcDialogue;

	public int questOp;
	public int questID;
	public int sellItemOp;
	public int buyGeneralItemsOp;
	public int item1;
	public int item2;
	public int item3;
	public int[] items;
	public string[] itemsName;
	public int[] itemsEnch;
	public int[] itemsEnchPt;
	public int[] itemsValue;
	public float valueMod;
	public int playerLevel;
	public int limitForBoost;
	public int item11;
	public int item12;
	public int item13;
	public float getLvTime;
	public int shipOption;
	public Vector3 portLocation;

	public GameObject model;

	private float time;
	private bool getRandRot;
	private float randRot;
	private float randTime;

	void Start () {
	}

	void Update () {
		time += Time.deltaTime;
		if (time > 0.25f) {

			//gets distance between players
			dist = Vector3.Distance(player.transform.position, transform.position);
			if (dist < 2f) {
				transform.LookAt  (player.transform);
				transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
				//Tells who you are talking to
				player.GetComponent<DialogueScriptOperator> ().NPC = gameObject;
				if (buyGeneralItemsOp != 0) {
					// Only shops with buyGeneralItemsOp set refresh playerLevel, read from the
					// object named PLAYER.
					playerLevel = GameObject.Find ("PLAYER").GetComponent<PlayerScript> ().lv;

					getLvTime = 0f;
				}
			} else if (getRandRot == false) {
				randRot = Random.Range (0.1f, 359f);
				transform.eulerAngles = new Vector3 (0f, randRot, 0f);
				getRandRot = true;
			}
			if (dist > 30f && model != null) {
				model.SetActive (false);
			}
			if (dist <= 30f && model != null) {
				model.SetActive (true);
			}
			time = 0f;
		}
		// This timer runs every frame, outside the quarter-second tick.
		if (getRandRot == true) {
			randTime += Time.deltaTime;
			if (randTime > 3f) {
				getRandRot = false;
				randTime = 0f;
			}
		}
	}
}
