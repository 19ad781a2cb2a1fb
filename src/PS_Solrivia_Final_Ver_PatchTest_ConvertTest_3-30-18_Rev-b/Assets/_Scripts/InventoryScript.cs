/*
 * Holds the player's inventory and equipment, restores it from PlayerPrefs in Start, and writes it
 * back in Save. Items are stored as signed integer codes whose range tells the kind of item.
 * UseItem and UseItem1..UseItem5 swap a chosen slot with the matching equipped piece, or consume
 * it. Every frame, Update pushes the equipped weapon and spell into the AttackScript on cam. It
 * also turns on the visual for the weapon's enchantment and rebuilds the defense total sent to
 * PlayerScript. UseItem acts on the slot picked beforehand by sOne..sTwenty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InventoryScript : MonoBehaviour {

	/// <summary>
	/// The equipped weapon's five fields mirror one slot of the five parallel item arrays, so
	/// UseItem can swap them field by field.
	/// </summary>
	public int weaponEquipID;
	public string weaponName;
	public int weaponEnch;
	public int weaponEnchPt;
	public int weaponValue;
	/// <summary>
	/// Separate five-slot quick bar used only by UseItem1..UseItem5; each holds just an item code,
	/// with no name, enchantment or value.
	/// </summary>
	public int item1;
	public int item2;
	public int item3;
	public int item4;
	public int item5;
	/// <summary>
	/// Parallel arrays: index i of items, itemsName, itemsEnch, itemsEnchPt and itemsValue describe
	/// one slot, and an items code of 0 marks it empty. Codes above 10 are weapons with id code-10,
	/// -1..-10 helms, -11..-20 chest plates, -21..-30 greaves, and codes below -30 are spells.
	/// </summary>
	public int[] items;
	public string[] itemsName;
	public int[] itemsEnch;
	public int[] itemsEnchPt;
	public int[] itemsValue;
	public GameObject cam;
	public GameObject disGold;
	public GameObject disArmor;
	/// <summary>
	/// The armor and spell fields are private and change only through the UseItem methods, but they
	/// are saved and restored like the public ones.
	/// </summary>
	private int spellID;
	private int spellValue;
	private string spellName;
	private int helm;
	private int helmValue;
	private string helmName;
	private int chestPlate;
	private int chestPlateValue;
	private string chestPlateName;
	private int greaves;
	private int greavesValue;
	private string greavesName;
	public int gold;
	private int holder;
	public int aD;
	/// <summary>
	/// Scratch value used by UseItem1..UseItem5 to hold the old slot code during a swap.
	/// </summary>
	private int temp;
	/// <summary>
	/// One-based slot number set by sOne..sTwenty; 0 means nothing is selected.
	/// </summary>
	public int selection;
	public GameObject fireVis;
	public GameObject iceVis;
	public GameObject darkVis;
	public GameObject waterVis;
	public GameObject lightningVis;
	// Use this for initialization
	void Start () {
		// GetInt and GetString return 0 or an empty string for missing keys, so a fresh save
		// starts with no weapon, empty slots and no gold.
		weaponEquipID = PlayerPrefs.GetInt("weaponEquipID");
		weaponValue = PlayerPrefs.GetInt("weaponValue");
		weaponName = PlayerPrefs.GetString("weaponName");
		weaponEnch = PlayerPrefs.GetInt("weaponEnch");
		weaponEnchPt = PlayerPrefs.GetInt("weaponEnchPt");
		// Indexes 0..19 directly, so all five item arrays must already have at least 20 elements
		// when Start runs.
		for(int i = 0; i < 20; i++){
			items[i] = PlayerPrefs.GetInt("item-" + i);

			itemsEnch[i] = PlayerPrefs.GetInt("itemE-" + i);
			itemsEnchPt[i] = PlayerPrefs.GetInt("itemEP-" + i);
			itemsValue[i] = PlayerPrefs.GetInt("itemV-" + i);
			itemsName[i] = PlayerPrefs.GetString("itemN-" + i);
		}
		item1 = PlayerPrefs.GetInt("item1");
		item2 = PlayerPrefs.GetInt("item2");
		item3 = PlayerPrefs.GetInt("item3");
		item4 = PlayerPrefs.GetInt("item4");
		item5 = PlayerPrefs.GetInt("item5");

		spellID = PlayerPrefs.GetInt("spellID");
		spellValue = PlayerPrefs.GetInt("spellValue");
		spellName = PlayerPrefs.GetString("spellName");
		helm = PlayerPrefs.GetInt("helm");
		helmValue = PlayerPrefs.GetInt("helmValue");
		helmName = PlayerPrefs.GetString("helmName");
		chestPlate = PlayerPrefs.GetInt("chestPlate");
		chestPlateValue = PlayerPrefs.GetInt("chestPlateValue");
		chestPlateName = PlayerPrefs.GetString("chestPlateName");
		greaves = PlayerPrefs.GetInt("greaves");
		greavesValue = PlayerPrefs.GetInt("greavesValue");
		greavesName = PlayerPrefs.GetString("greavesName");
		gold = PlayerPrefs.GetInt("gold");

		// Start looks up the camera by name, while Update later uses the cam field; both feed the
		// same AttackScript fields.
		GameObject.Find("Main Camera").GetComponent<AttackScript>().weaponID = weaponEquipID;
		GameObject.Find("Main Camera").GetComponent<AttackScript>().spellID = spellID;
	}
	
	// Update is called once per frame
	void Update () {
		// Copied every frame, so a swap made in UseItem reaches the attack code on the next frame
		// with no extra call.
		cam.GetComponent<AttackScript>().weaponID = weaponEquipID;
		cam.GetComponent<AttackScript>().weaponEnch = weaponEnch;
		cam.GetComponent<AttackScript>().weaponEnchPt = weaponEnchPt;
		cam.GetComponent<AttackScript>().spellID = spellID;

		disGold.GetComponent<Text>().text = "Gold: " + gold;

		// Exactly one visual is active for ench values 1, 2, 3, 7 and 9, and every visual is off
		// for any other value, including 0.
		if(weaponEnch == 1){
			fireVis.SetActive(true);
			iceVis.SetActive(false);
			darkVis.SetActive(false);
			waterVis.SetActive(false);
			lightningVis.SetActive(false);
		}
		else if(weaponEnch == 2){
			fireVis.SetActive(false);
			iceVis.SetActive(true);
			darkVis.SetActive(false);
			waterVis.SetActive(false);
			lightningVis.SetActive(false);
		}
		else if(weaponEnch == 3){
			fireVis.SetActive(false);
			iceVis.SetActive(false);
			darkVis.SetActive(false);
			waterVis.SetActive(true);
			lightningVis.SetActive(false);
		}
		else if(weaponEnch == 7){
			fireVis.SetActive(false);
			iceVis.SetActive(false);
			darkVis.SetActive(false);
			waterVis.SetActive(false);
			lightningVis.SetActive(true);
		}
		else if(weaponEnch == 9){
			fireVis.SetActive(false);
			iceVis.SetActive(false);
			darkVis.SetActive(true);
			waterVis.SetActive(false);
			lightningVis.SetActive(false);
		}
		else{
			fireVis.SetActive(false);
			iceVis.SetActive(false);
			darkVis.SetActive(false);
			waterVis.SetActive(false);
			lightningVis.SetActive(false);
		}

		// Defense is rebuilt from zero each frame, so it never builds up between frames. For
		// example, helm 3 (+2), chestPlate 4 (+5) and greaves 1 (+1) give 8.
		aD = 0;
		
		// Piece ids outside 1..4 add nothing for any armor slot.
		if(helm == 1 || helm == 2){
			aD += 1;
		}
		if(helm == 3){
			aD += 2;
		}
		if(helm == 4){
			aD += 3;
		}
				
		
		
		if(chestPlate == 1){
			aD += 1;
		}
		if(chestPlate == 2 || chestPlate == 3){
			aD += 2;
		}
		if(chestPlate == 4){
			aD += 5;
		}

		
		
		if(greaves == 1 || greaves == 2){
			aD += 1;
		}
		if(greaves == 3){
			aD += 2;
		}
		if(greaves == 4){
			aD += 4;
		}

		disArmor.GetComponent<Text>().text = "Defense: " + (aD);
		// PlayerScript on the same object receives the total every frame, replacing whatever
		// defense it held.
		this.gameObject.GetComponent<PlayerScript>().defense = aD;

	}

	/// <summary>
	/// Writes the same keys Start reads, then PlayerPrefs.Save flushes them to storage.
	/// </summary>
	public void Save(){
		PlayerPrefs.SetInt("weaponEquipID", weaponEquipID);
		PlayerPrefs.SetInt("weaponValue", weaponValue);
		PlayerPrefs.SetString("weaponName", weaponName);
		PlayerPrefs.SetInt("weaponEnch", weaponEnch);
		PlayerPrefs.SetInt("weaponEnchPt", weaponEnchPt);

		PlayerPrefs.SetInt("item1", item1);
		PlayerPrefs.SetInt("item2", item2);
		PlayerPrefs.SetInt("item3", item3);
		PlayerPrefs.SetInt("item4", item4);
		PlayerPrefs.SetInt("item5", item5);

		for (int i = 0; i < 20; i++){
			PlayerPrefs.SetInt("item-" + i, items[i]);
			
			PlayerPrefs.SetInt("itemE-" + i, itemsEnch[i]);
			PlayerPrefs.SetInt("itemEP-" + i, itemsEnchPt[i]);
			PlayerPrefs.SetInt("itemV-" + i, itemsValue[i]);
			PlayerPrefs.SetString("itemN-" + i, itemsName[i]);
			
		}

		PlayerPrefs.SetInt("spellID", spellID);
		PlayerPrefs.SetInt("helm", helm);
		PlayerPrefs.SetInt("chestPlate", chestPlate);
		PlayerPrefs.SetInt("greaves", greaves);
		PlayerPrefs.SetInt("gold", gold);
		PlayerPrefs.SetInt("spellValue", spellValue);
		PlayerPrefs.SetInt("helmValue", helmValue);
		PlayerPrefs.SetInt("chestPlateValue", chestPlateValue);
		PlayerPrefs.SetInt("greavesValue", greavesValue);

		PlayerPrefs.SetString("spellName", spellName);
		PlayerPrefs.SetString("helmName", helmName);
		PlayerPrefs.SetString("chestPlateName", chestPlateName);
		PlayerPrefs.SetString("greavesName", greavesName);
		PlayerPrefs.SetInt("gold", gold);

		PlayerPrefs.Save();
	}

	/// <summary>
	/// Uses the slot chosen through selection. Enchantments 12..16 are consumables; otherwise the
	/// item's code range decides which equipped piece it swaps with.
	/// </summary>
	public void UseItem(){
		// With nothing selected, the method returns without changing anything.
		if(selection == 0){
			return;
		}
		// Converts the one-based selection to an array index: selection 1 becomes index 0.
		selection--;
		// The slot's fields are copied out first, because the swap branches below overwrite the
		// slot before the copied values are given to the equipped piece.
		int UItem = items[selection];
		string UItemName = itemsName[selection];
		int UItemEnch = itemsEnch[selection];
		int UItemEnchPt = itemsEnchPt[selection];
		int UItemValue = itemsValue[selection];
		// Enchantments 12, 13, 14, 15 and 16 add the slot's EnchPt to hp, mp, sp, xp and strTime
		// respectively, and clear the slot's code, enchantment and value.
		if(UItemEnch == 12){
			items[selection] = 0;
			itemsEnch[selection] = 0;
			itemsValue[selection] = 0;
			this.gameObject.GetComponent<PlayerScript>().hp = this.gameObject.GetComponent<PlayerScript>().hp + UItemEnchPt;
		}
		else if(UItemEnch == 13){
			items[selection] = 0;
			itemsEnch[selection] = 0;
			itemsValue[selection] = 0;
			this.gameObject.GetComponent<PlayerScript>().mp = this.gameObject.GetComponent<PlayerScript>().mp + UItemEnchPt;
		}
		else if(UItemEnch == 14){
			items[selection] = 0;
			itemsEnch[selection] = 0;
			itemsValue[selection] = 0;
			this.gameObject.GetComponent<PlayerScript>().sp = this.gameObject.GetComponent<PlayerScript>().sp + UItemEnchPt;
		}
		else if(UItemEnch == 15){
			items[selection] = 0;
			itemsEnch[selection] = 0;
			itemsValue[selection] = 0;
			this.gameObject.GetComponent<PlayerScript>().xp = this.gameObject.GetComponent<PlayerScript>().xp + UItemEnchPt;
		}
		else if(UItemEnch == 16){
			items[selection] = 0;
			itemsEnch[selection] = 0;
			itemsValue[selection] = 0;
			this.gameObject.GetComponent<PlayerScript>().strTime = this.gameObject.GetComponent<PlayerScript>().strTime + UItemEnchPt;
		}


		// Weapon swap: a slot code of 15 with weapon 2 equipped gives weaponEquipID 5 and leaves
		// code 12 in the slot. The name, enchantment, points and value are exchanged along with
		// the code.
		if (UItem > 10 ){
			items[selection] = weaponEquipID + 10;
			weaponEquipID = UItem - 10;

			itemsName[selection] = weaponName;
			weaponName = UItemName;
			itemsEnch[selection] = weaponEnch;
			weaponEnch = UItemEnch;
			itemsEnchPt[selection] = weaponEnchPt;
			weaponEnchPt = UItemEnchPt;
			itemsValue[selection] = weaponValue;
			weaponValue = UItemValue;
		}
		else if(UItem < 0 && UItem >= -10){
			if(helm != 0){
				items[selection] = helm * -1;
			}
			else{
				items[selection] = 0;
			}
			helm =  UItem * -1;
			itemsValue[selection] = helmValue;
			helmValue = UItemValue;
			itemsName[selection] = helmName;
			helmName = UItemName;
		}
		else if(UItem < -10 && UItem >= -20){
			if(chestPlate != 0){
				items[selection] = (chestPlate + 10) * -1;
			}
			else{
				items[selection] = 0;
			}
			chestPlate =  UItem * -1 - 10;
			itemsValue[selection] = chestPlateValue;
			chestPlateValue = UItemValue;
			itemsName[selection] = chestPlateName;
			chestPlateName = UItemName;
		}
		else if(UItem < -20 && UItem >= -30){
			if(greaves != 0){
				items[selection] = (greaves + 20) * -1;
			}
			else{
				items[selection] = 0;
			}
			greaves =  UItem * -1 - 20;
			itemsValue[selection] = greavesValue;
			greavesValue = UItemValue;
			itemsName[selection] = greavesName;
			greavesName = UItemName;
		}

		else if(UItem < -30 && UItem >= -50){
			if(spellID != 0){
				items[selection] = (spellID + 30) * -1;
			}
			else{
				items[selection] = 0;
			}
			spellID = UItem * -1 - 30;
			itemsValue[selection] = spellValue;
			spellValue = UItemValue;
			itemsName[selection] = spellName;
			spellName = UItemName;
		}
		// The selection is cleared, so each use needs a fresh slot pick.
		selection = 0;
	}

	/// <summary>
	/// sOne..sTwenty each store a fixed one-based slot number for UseItem to act on.
	/// </summary>
	public void sOne(){
		selection = 1;
	}
	public void sTwo(){
		selection = 2;
	}
	public void sThree(){
		selection = 3;
	}
	public void sFour(){
		selection = 4;
	}
	public void sFive(){
		selection = 5;
	}
	public void sSix(){
		selection = 6;
	}
	public void sSeven(){
		selection = 7;
	}
	public void sEight(){
		selection = 8;
	}
	public void sNine(){
		selection = 9;
	}
	public void sTen(){
		selection = 10;
	}
	public void sEleven(){
		selection = 11;
	}
	public void sTwelve(){
		selection = 12;
	}
	public void sThirteen(){
		selection = 13;
	}
	public void sFourteen(){
		selection = 14;
	}
	public void sFifteen(){
		selection = 15;
	}
	public void sSixteen(){
		selection = 16;
	}
	public void sSeventeen(){
		selection = 17;
	}
	public void sEighteen(){
		selection = 18;
	}
	public void sNineteen(){
		selection = 19;
	}
	public void sTwenty(){
		selection = 20;
	}

	/// <summary>
	/// Quick-bar use of item1. Codes 3, 4 and 5 add 5 to hp, sp or mp and empty the slot; the other
	/// ranges swap only ids with the equipped piece. Here spells accept codes only down to -40.
	/// </summary>
	public void UseItem1(){
		if(item1 == 3){
			item1 = 0;
			this.gameObject.GetComponent<PlayerScript>().hp = this.gameObject.GetComponent<PlayerScript>().hp + 5;
		}
		else if(item1 == 4){
			item1 = 0;
			this.gameObject.GetComponent<PlayerScript>().sp = this.gameObject.GetComponent<PlayerScript>().sp + 5;
		}
		else if(item1 == 5){
			item1 = 0;
			this.gameObject.GetComponent<PlayerScript>().mp = this.gameObject.GetComponent<PlayerScript>().mp + 5;
		}
		else if (item1 > 10){
			temp = item1;
			item1 = weaponEquipID + 10;
			weaponEquipID = temp - 10;
		}
		else if(item1 < 0 && item1 >= -10){
			// No zero check is needed here: with no helm equipped, 0 * -1 puts code 0 back, which
			// is an empty slot.
			temp = item1;
			item1 = helm * -1;
			helm =  temp * -1;
		}
		else if(item1 < -10 && item1 >= -20){
			temp = item1;
			if(chestPlate != 0){
				item1 = (chestPlate + 10) * -1;
			}
			else{
				item1 = 0;
			}
			chestPlate = temp * -1 - 10;
		}
		else if(item1 < -20 && item1 >= -30){
			temp = item1;
			if(greaves != 0){
				item1 = (greaves + 20) * -1;
			}
			else{
				item1 = 0;
			}
			greaves =  temp * -1 - 20;
		}
		else if(item1 < -30 && item1 >= -40){
			temp = item1;
			if(spellID != 0){
				item1 = (spellID + 30) * -1;
			}
			else{
				item1 = 0;
			}
			spellID = temp * -1 - 30;
		}
		else{
			// An empty slot (0) and codes 1, 2 and 6..10 all fall through to this message without
			// changing anything.
			print("INVALID ITEM.");
		}
	}
	/// <summary>
	/// UseItem2..UseItem5 repeat UseItem1's rules, each on its own quick-bar field.
	/// </summary>
	public void UseItem2(){
		if(item2 == 3){
			item2 = 0;
			this.gameObject.GetComponent<PlayerScript>().hp = this.gameObject.GetComponent<PlayerScript>().hp + 5;
		}
		else if(item2 == 4){
			item2 = 0;
			this.gameObject.GetComponent<PlayerScript>().sp = this.gameObject.GetComponent<PlayerScript>().sp + 5;
		}
		else if(item2 == 5){
			item2 = 0;
			this.gameObject.GetComponent<PlayerScript>().mp = this.gameObject.GetComponent<PlayerScript>().mp + 5;
		}
		else if (item2 > 10){
			temp = item2;
			item2 = weaponEquipID + 10;
			weaponEquipID = temp - 10;
		}
		else if(item2 < 0 && item2 >= -10){
			temp = item2;
			item2 = helm * -1;
			helm =  temp * -1;
		}
		else if(item2 < -10 && item2 >= -20){
			temp = item2;
			if(chestPlate != 0){
				item2 = (chestPlate + 10) * -1;
			}
			else{
				item2 = 0;
			}
			chestPlate = temp * -1 - 10;
		}
		else if(item2 < -20 && item2 >= -30){
			temp = item2;
			if(greaves != 0){
				item2 = (greaves + 20) * -1;
			}
			else{
				item2 = 0;
			}
			greaves =  temp * -1 - 20;
		}
		else if(item2 < -30 && item2 >= -40){
			temp = item2;
			if(spellID != 0){
				item2 = (spellID + 30) * -1;
			}
			else{
				item2 = 0;
			}
			spellID = temp * -1 - 30;
		}
		else{
			print("INVALID ITEM.");
		}
	}
	public void UseItem3(){
		if(item3 == 3){
			item3 = 0;
			this.gameObject.GetComponent<PlayerScript>().hp = this.gameObject.GetComponent<PlayerScript>().hp + 5;
		}
		else if(item3 == 4){
			item3 = 0;
			this.gameObject.GetComponent<PlayerScript>().sp = this.gameObject.GetComponent<PlayerScript>().sp + 5;
		}
		else if(item3 == 5){
			item3 = 0;
			this.gameObject.GetComponent<PlayerScript>().mp = this.gameObject.GetComponent<PlayerScript>().mp + 5;
		}
		else if (item3 > 10){
			temp = item3;
			item3 = weaponEquipID + 10;
			weaponEquipID = temp - 10;
		}
		else if(item3 < 0 && item3 >= -10){
			temp = item3;
			item3 = helm * -1;
			helm =  temp * -1;
		}
		else if(item3 < -10 && item3 >= -20){
			temp = item3;
			if(chestPlate != 0){
				item3 = (chestPlate + 10) * -1;
			}
			else{
				item3 = 0;
			}
			chestPlate = temp * -1 - 10;
		}
		else if(item3 < -20 && item3 >= -30){
			temp = item3;
			if(greaves != 0){
				item3 = (greaves + 20) * -1;
			}
			else{
				item3 = 0;
			}
			greaves =  temp * -1 - 20;
		}
		else if(item3 < -30 && item3 >= -40){
			temp = item3;
			if(spellID != 0){
				item3 = (spellID + 30) * -1;
			}
			else{
				item3 = 0;
			}
			spellID = temp * -1 - 30;
		}
		else{
			print("INVALID ITEM.");
		}
	}
	public void UseItem4(){
		if(item4 == 3){
			item4 = 0;
			this.gameObject.GetComponent<PlayerScript>().hp = this.gameObject.GetComponent<PlayerScript>().hp + 5;
		}
		else if(item4 == 4){
			item4 = 0;
			this.gameObject.GetComponent<PlayerScript>().sp = this.gameObject.GetComponent<PlayerScript>().sp + 5;
		}
		else if(item4 == 5){
			item4 = 0;
			this.gameObject.GetComponent<PlayerScript>().mp = this.gameObject.GetComponent<PlayerScript>().mp + 5;
		}
		else if (item4 > 10){
			temp = item4;
			item4 = weaponEquipID + 10;
			weaponEquipID = temp - 10;
		}
		else if(item4 < 0 && item4 >= -10){
			temp = item4;
			item4 = helm * -1;
			helm =  temp * -1;
		}
		else if(item4 < -10 && item4 >= -20){
			temp = item4;
			if(chestPlate != 0){
				item4 = (chestPlate + 10) * -1;
			}
			else{
				item4 = 0;
			}
			chestPlate = temp * -1 - 10;
		}
		else if(item4 < -20 && item4 >= -30){
			temp = item4;
			if(greaves != 0){
				item4 = (greaves + 20) * -1;
			}
			else{
				item4 = 0;
			}
			greaves =  temp * -1 - 20;
		}
		else if(item4 < -30 && item4 >= -40){
			temp = item4;
			if(spellID != 0){
				item4 = (spellID + 30) * -1;
			}
			else{
				item4 = 0;
			}
			spellID = temp * -1 - 30;
		}
		else{
			print("INVALID ITEM.");
		}
	}
	
	public void UseItem5(){
		if(item5 == 3){
			item5 = 0;
			this.gameObject.GetComponent<PlayerScript>().hp = this.gameObject.GetComponent<PlayerScript>().hp + 5;
		}
		else if(item5 == 4){
			item5 = 0;
			this.gameObject.GetComponent<PlayerScript>().sp = this.gameObject.GetComponent<PlayerScript>().sp + 5;
		}
		else if(item5 == 5){
			item5 = 0;
			this.gameObject.GetComponent<PlayerScript>().mp = this.gameObject.GetComponent<PlayerScript>().mp + 5;
		}
		else if (item5 > 10){
			temp = item5;
			item5 = weaponEquipID + 10;
			weaponEquipID = temp - 10;
		}
		else if(item5 < 0 && item5 >= -10){
			temp = item5;
			item5 = helm * -1;
			helm =  temp * -1;
		}
		else if(item5 < -10 && item5 >= -20){
			temp = item5;
			if(chestPlate != 0){
				item5 = (chestPlate + 10) * -1;
			}
			else{
				item5 = 0;
			}
			chestPlate = temp * -1 - 10;
		}
		else if(item5 < -20 && item5 >= -30){
			temp = item5;
			if(greaves != 0){
				item5 = (greaves + 20) * -1;
			}
			else{
				item5 = 0;
			}
			greaves =  temp * -1 - 20;
		}
		else if(item5 < -30 && item5 >= -40){
			temp = item5;
			if(spellID != 0){
				item5 = (spellID + 30) * -1;
			}
			else{
				item5 = 0;
			}
			spellID = temp * -1 - 30;
		}
		else{
			print("INVALID ITEM.");
		}
	}
}
