/*
 * Builds a new character from the creation screen's race and class toggles and name field. It
 * writes a full starting save to PlayerPrefs and then loads the Opening scene. Start wipes all
 * stored preferences when the screen opens, so after that Confirm is the only source of save data.
 * Confirm applies the race bonus, then the class bonus and gear, then works out the hp, mp and sp
 * pools from the final stats before saving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CreateCharacter : MonoBehaviour {
	private string playerName;
	private int weaponID;
	private string weaponName;
	private int weaponValue;
	private int helm; private string helmName;
	private int chestPlate; private string chestPlateName;
	private int greaves; private string greavesName;
	private int spellID;
	private int spell1;
	 
	private int race;
	private int xp;

	//Stats
	private int str = 1;
	private int dex = 1;
	private int pow = 1;
	private int speed = 1;
	private int vit = 1;
	private int wil = 1;
	private int luck = 1;
	/// <summary>
	/// Each pool starts at 10; Confirm adds vit, pow and wil to the maxima and fills the current
	/// values to match.
	/// </summary>
	private int hp = 10, maxHp =10;
	private int mp = 10, maxMp =10;
	private int sp = 10, maxSp =10;

	//Objects
	public GameObject nameGetter;
	public GameObject togHuman;
	public GameObject togDwarf;
	public GameObject togHighElf;
	public GameObject togSeaElf;
	public GameObject togOrc;
	public GameObject togBug;
	public GameObject togFrost;
	public GameObject togAngel;
	public GameObject togDemon;
	public GameObject togGoblin;

	//starting classes
	public GameObject togAdv;
	public GameObject togBar;
	public GameObject togPal;
	public GameObject togMage;
	public GameObject togSnk;
	public GameObject togArch;

	// Use this for initialization
	void Start () {
		// Clears all saved progress, including saveDataTrue, as soon as this scene starts.
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Only the first ticked race toggle in this order counts, and the same holds for classes. With
	/// nothing ticked, stats stay at 1, race stays 0 and the gear fields keep their default values.
	/// </summary>
	public void Confirm(){ 
	//Races-----
		if (togHuman.GetComponent<Toggle> ().isOn == true) {
			dex += 2;
			wil += 2;
			race = 0;
		} else if (togDwarf.GetComponent<Toggle> ().isOn == true) {
			str += 2;
			vit += 2;
			race = 1;
		} else if (togHighElf.GetComponent<Toggle> ().isOn == true) {
			pow +=4;
			race = 2;
		} else if (togSeaElf.GetComponent<Toggle> ().isOn == true) {
			speed += 2;
			luck += 2;
			race = 3;
		} else if (togOrc.GetComponent<Toggle> ().isOn == true) {
			dex += 2;
			vit += 2;
			race = 4;
		} else if (togBug.GetComponent<Toggle> ().isOn == true) {
			wil += 2;
			pow += 2;
			race = 5;
		} else if (togFrost.GetComponent<Toggle> ().isOn == true) {
			str +=4;
			race = 6;
		} else if (togAngel.GetComponent<Toggle> ().isOn == true) {
			dex += 2;
			speed += 2;
			race = 7;
		} else if (togDemon.GetComponent<Toggle> ().isOn == true) {
			str += 2;
			pow += 2;
			race = 8;
		} else if (togGoblin.GetComponent<Toggle> ().isOn == true) {
			speed += 4;
			race = 9;
		}
		//------------

		//classes
		if (togAdv.GetComponent<Toggle> ().isOn == true) {
			str++;
			dex++;
			pow++;
			vit++;
			wil++;
			speed++;
			luck++;
			weaponID = 2;
			weaponValue = 35;
			weaponName = "My Old Axe";
			helmName = "Chain Mask"; chestPlateName = "Chain Shirt"; greavesName = "Chain Pants"; 
			helm = 2;
			chestPlate = 2; 
			greaves = 2; 
		} else if (togBar.GetComponent<Toggle> ().isOn == true) {
			str += 4;
			vit += 3;
			dex += 1;
			weaponID =3;
			weaponValue = 40;
			weaponName = "Sledgehammer";
			helmName = "Steel Plate Helm"; chestPlateName = "Steel Plate Shirt"; greavesName = "Steel Plate Greaves"; 
			helm = 3;
			chestPlate = 3; 
			greaves = 3; 
		} else if (togPal.GetComponent<Toggle> ().isOn == true) {
			dex += 3;
			pow += 2;
			str +=2;
			weaponID = 5;
			weaponValue = 35;
			weaponName = "Fancy Nailboard";
			helmName = "Leather Hood"; chestPlateName = "Leather Shirt"; greavesName = "Leather Pants"; 
			helm = 1;
			chestPlate = 1; 
			greaves = 1; 
			spellID = 1;
			spell1 = 1;
		} else if (togMage.GetComponent<Toggle> ().isOn == true) {
			pow += 3;
			speed += 2;
			vit += 2;
			weaponID = 1;
			weaponValue = 30;
			weaponName = "My Pa's Sword";
			spellID = 4;
			spell1 = 2;
		} 
		 else if (togSnk.GetComponent<Toggle> ().isOn == true) {
			speed += 3;
			wil += 2;
			str +=2;
			weaponID = 4;
			weaponValue = 30;
			weaponName = "Steel Spear";
			helmName = "Leather Hood"; chestPlateName = "Leather Shirt"; greavesName = "Leather Pants"; 
			helm = 1;
			chestPlate = 1; 
			greaves = 1; 
		} else if (togArch.GetComponent<Toggle> ().isOn == true) {
			luck += 3;
			dex += 2;
			str +=2 ;
			weaponID = 11;
			weaponValue = 35;
			weaponName = "Old Bow";
		}
		//classes
		
		playerName = nameGetter.GetComponent<Text> ().text;
		// Example: Dwarf plus Barbarian gives vit 1+2+3 = 6, pow 1 and wil 1. That makes maxHp 16,
		// maxMp 11 and maxSp 11, and each current pool is filled to its maximum.
		maxHp += vit;
		maxMp += pow;
		maxSp += wil;
		hp = maxHp;
		mp = maxMp;
		sp = maxSp;


		// Fixed starting position in the world for a new game.
		PlayerPrefs.SetFloat("x", -24.758f);
		PlayerPrefs.SetFloat("y", -18.77f);
		PlayerPrefs.SetFloat("z", -212.235f);
		PlayerPrefs.SetInt("weaponEquipID", weaponID);
		PlayerPrefs.SetInt("weaponValue", weaponValue);
		PlayerPrefs.SetString("weaponName", weaponName);
		PlayerPrefs.SetInt("spellID", spellID);
		PlayerPrefs.SetInt("spell1", spell1);
		PlayerPrefs.SetString("playerName", playerName); 
		PlayerPrefs.SetInt("race", race);
		PlayerPrefs.SetInt("str", str);
		PlayerPrefs.SetInt("pow", pow);
		PlayerPrefs.SetInt("speed", speed);	
		PlayerPrefs.SetInt("dex", dex);	
		PlayerPrefs.SetInt("vit", vit);	
		PlayerPrefs.SetInt("wil", wil);	
		PlayerPrefs.SetInt("luck", luck);	
		PlayerPrefs.SetInt("hp", hp);	
		PlayerPrefs.SetInt("maxHp", maxHp);	
		PlayerPrefs.SetInt("mp", mp);	
		PlayerPrefs.SetInt("maxMp", maxMp);	
		PlayerPrefs.SetInt("sp", sp);	
		PlayerPrefs.SetInt("maxSp", maxSp);	
		// Marks that a save exists and that it is a fresh game; the loot box entries are fixed
		// starting values.
		PlayerPrefs.SetInt("saveDataTrue", 1);	
		PlayerPrefs.SetInt("newGame", 1);	
		PlayerPrefs.SetInt("lootBox1", 1);	
		PlayerPrefs.SetInt("lootBox2", 1);	
		PlayerPrefs.SetInt("lootBox3", 8);	
		PlayerPrefs.SetInt("lootBox4", 1);
		PlayerPrefs.SetInt("lootBox5", 9);	
		PlayerPrefs.SetInt("lootBox6", 3);	
		PlayerPrefs.SetInt("lootBox7", 3);	
		PlayerPrefs.SetInt("lootBox8", 10);	
		PlayerPrefs.SetInt("lootBox9", 22);
		PlayerPrefs.SetInt("lootBox10", 23);	
		PlayerPrefs.SetInt("lootBox11", 25);	
		PlayerPrefs.SetInt("lv", 1);	
		PlayerPrefs.SetInt("xp", 0);	
		PlayerPrefs.SetInt("helm", helm);	
		PlayerPrefs.SetString("helmName", helmName);
		PlayerPrefs.SetInt("chestPlate", chestPlate);	
		PlayerPrefs.SetString("chestPlateName", chestPlateName);
		PlayerPrefs.SetInt("greaves", greaves);	
		PlayerPrefs.SetString("greavesName", greavesName);
		PlayerPrefs.SetInt("quest4progress", 1);
		PlayerPrefs.SetFloat("timeRot", 30f);

		// Writes the keys to storage before the scene change, so the next scene reads the new
		// save.
		PlayerPrefs.Save ();
		Application.LoadLevel("Opening");
	}
	
}
