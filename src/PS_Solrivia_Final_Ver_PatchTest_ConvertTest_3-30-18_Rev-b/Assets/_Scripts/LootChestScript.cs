/*
 * Gives the player one item the first time C is pressed within 3 units of a closed chest. The item
 * goes into the first empty slot of the PLAYER's InventoryScript, and the chest is drawn with its
 * lid open from then on. Once the player has been more than 60 units away for over 1000 seconds in
 * total, the chest resets and can be looted again. loot, hasLoot and the timer are kept in
 * PlayerPrefs under keys that end in the object's name.
 */
using UnityEngine;

public class LootChestScript : MonoBehaviour {
	public GameObject player;
	public GameObject lidOpen;
	public GameObject lidClosed;
	public string itemName;
	public int hasLoot;
	public int loot;
	public int lootEnch;
	public int lootEnchPt;
	public int lootValue;
	private float timer;
	// Use this for initialization
	void Start () {
		// The inspector value of loot is the default when nothing has been saved yet.
		loot = PlayerPrefs.GetInt("loot" + name, loot);
		hasLoot = PlayerPrefs.GetInt("hasLoot" + name);
		timer = PlayerPrefs.GetFloat("timer" + name);
	}
	
	// Update is called once per frame
	void Update () {
		if(hasLoot == 1){
			lidOpen.SetActive(true);
			lidClosed.SetActive(false);
		}
		else{
			lidClosed.SetActive(true);
			lidOpen.SetActive(false);
		}
		float dist = Vector3.Distance(transform.position, player.transform.position);
		
		// hasLoot 0 means closed and still holding loot, and 1 means already taken.
		if(dist < 3 && Input.GetKeyDown("c") == true && hasLoot == 0){
			// Only the first slot with code 0 is filled. If all 20 slots are full, the chest stays
			// closed and keeps its loot.
			for(int i = 0; i < 20; i++){
				if(GameObject.Find("PLAYER").GetComponent<InventoryScript>().items[i] == 0){
				GameObject.Find("PLAYER").GetComponent<InventoryScript>().items[i] = loot;
				GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsName[i] = itemName;
				GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsEnch[i] = lootEnch;
				GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsEnchPt[i] = lootEnchPt;
				GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsValue[i] = lootValue;
				hasLoot = 1;
				break;
				}
			}
		}
		// The timer advances only while far away and is not reset by coming back, so far-away time
		// adds up across visits.
		if(dist > 60){
			timer += Time.deltaTime;
			if(timer > 1000){
				hasLoot = 0;
				timer = 0;
			}
		}
		
	}

	public void Save(){
		PlayerPrefs.SetInt("loot" + name, loot);
		PlayerPrefs.SetInt("hasLoot" + name, hasLoot);
		PlayerPrefs.SetFloat("timer" + name, timer);
	}
	
}
