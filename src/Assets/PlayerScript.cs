/*
 * Player controller: Start loads position, stats, weather timer and guild rank from PlayerPrefs,
 * and Save writes the same keys back. Every frame, Update picks the weather from the player's
 * position and drives the weather audio through the callOnce flags. It also respawns the player
 * after a fall, redraws the HUD bars, applies level-ups, regeneration and the strength boost, and
 * moves the player from input. OnTriggerEnter applies enemy damage with a short invulnerability
 * window. Exit saves this and several other components and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {

	/// <summary>
	/// Only staging values for loading and saving; the live position is the transform.
	/// </summary>
	private float x;
	private float y;
	private float z;
	private float rotation;
	
	/// <summary>
	/// After a hit, hit stays true for 0.5 s (counted in hitTime). Further enemyAttack triggers
	/// during that window do no damage.
	/// </summary>
	private bool hit;
	private float hitTime;


	public int spawnPointCount;

	/// <summary>
	/// Advances only in the southern rain zone. A rain roll happens after 200 s and the cycle
	/// resets at 400 s. The value is saved and restored, so the cycle survives reloads.
	/// </summary>
	public float weatherTime;
	public int isRaining;
	private int chanceRain;

	public string playerName;

	public int lv;
	public int xp;

	public int maxHp;
	public int hp;

	public int maxMp;
	public int mp;

	public int maxSp;
	public int sp;

	public int defense;

	public int str;
	public int dex;
	public int pow;
	public int speed;
	public int vit;
	public int wil;
	public int luck;

	public int race;

	private float hpRegenTime;
	private float mpRegenTime;
	private float spRegenTime;

	public GameObject hpBar;

	public GameObject maxHpBar;

	public GameObject mpBar;
	public GameObject maxMpBar;

	public GameObject spBar;
	public GameObject maxSpBar;

	public GameObject raceText;
	public GameObject xpInfo;
	public GameObject nameDisplay;
	public GameObject hpText;
	public GameObject mpText;
	public GameObject spText;
	public GameObject mainCam;

	public Vector3 shortRace;
	public Vector3 tallRace;


	//Weather Effects
	public GameObject snowSystem;
	public GameObject blizzard;
	public GameObject rain;
	public int callOnceB; //0 off, 1 on, 2 turned off
	public int callOnceR; //0 off, 1 on, 2 turned off

	//Weather SFX
	public GameObject basicAudio;
	private AudioSource basicAudioPlayer;
	public GameObject rainAudio;
	private AudioSource rainAudioPlayer;



	public int magesGuildRank;

	public GameObject[] movingNPCs;
	/// <summary>
	/// Number of movingNPCs entries that Exit saves; it must not exceed the array length.
	/// </summary>
	public int movingNPCsLimit;

	/// <summary>
	/// While true, forward movement and turning are cut to a tenth.
	/// </summary>
	public bool bedCheck;

	float sensitivity = 70.0f;


	public float strTime;
	public int strBoost;


	public GameObject[] levers;


	// Use this for initialization.
	void Start () {


		// PlayerPrefs returns 0 for keys never written, so a profile without saved data loads at
		// the origin with all stats at zero.
		x = PlayerPrefs.GetFloat("x");
		y = PlayerPrefs.GetFloat("y");
		z = PlayerPrefs.GetFloat("z");
		rotation = PlayerPrefs.GetFloat("rotation");


		transform.eulerAngles = new Vector3(0.0f, rotation, 0.0f);

		hp = PlayerPrefs.GetInt("hp");
		maxHp = PlayerPrefs.GetInt("maxHp");

		mp = PlayerPrefs.GetInt("mp");
		maxMp = PlayerPrefs.GetInt("maxMp");

		sp = PlayerPrefs.GetInt("sp"); 
		maxSp = PlayerPrefs.GetInt("maxSp");


		str = PlayerPrefs.GetInt("str");
		dex = PlayerPrefs.GetInt("dex");
		pow = PlayerPrefs.GetInt("pow");
		speed = PlayerPrefs.GetInt("speed");
		vit = PlayerPrefs.GetInt("vit");
		wil = PlayerPrefs.GetInt("wil");
		luck = PlayerPrefs.GetInt("luck");

		transform.position = new Vector3(x, y, z);


		playerName = PlayerPrefs.GetString("playerName");


		xp = PlayerPrefs.GetInt("xp");
		lv = PlayerPrefs.GetInt("lv");

		race = PlayerPrefs.GetInt("race");




		weatherTime = PlayerPrefs.GetFloat("weatherTime");
		isRaining = PlayerPrefs.GetInt("isRaining");

		magesGuildRank = PlayerPrefs.GetInt("magesGuildRank");



		strTime = PlayerPrefs.GetFloat("strTime");


		// Race indices 0 to 9 set the label. Indices 1, 2, 3 and 9 lower the camera to shortRace,
		// 6, 7 and 8 raise it to tallRace, and the rest keep the scene's camera position. Other
		// values leave both untouched.
		if (race == 0) {
			raceText.GetComponent<Text>().text = "Human";
		}

		if (race == 1) {
			raceText.GetComponent<Text>().text = "Dwarf";
			mainCam.transform.localPosition = shortRace;
		}

		if (race == 2) {
			raceText.GetComponent<Text>().text = "High Elf";
			mainCam.transform.localPosition = shortRace;
		}

		if (race == 3) {
			raceText.GetComponent<Text>().text = "Sea Elf";
			mainCam.transform.localPosition = shortRace;

		}

		if (race == 4) {
			raceText.GetComponent<Text>().text = "Orc";
		}

		if (race == 5) {
			raceText.GetComponent<Text>().text = "Bragasil";
		}

		if (race == 6) {
			raceText.GetComponent<Text>().text = "Frostmere";
			mainCam.transform.localPosition = tallRace;
		}

		if (race == 7) {
			raceText.GetComponent<Text>().text = "Aetherian";
			mainCam.transform.localPosition = tallRace;

		}

		if (race == 8) {
			raceText.GetComponent<Text>().text = "Dethrian";
			mainCam.transform.localPosition = tallRace;

		}


		if (race == 9) {
			raceText.GetComponent<Text>().text = "Goblin";
			mainCam.transform.localPosition = shortRace;

		}


		nameDisplay.GetComponent<Text>().text = playerName;



	}
	
	// Update is called once per frame
	void Update () {


		// Zones are tested in order and the first match wins. Snow: z >= 0 and y > -10, with a
		// blizzard at z >= 730 or y >= 16. Mountain: y >= 16 (z is then below 0), with a blizzard
		// at y >= 22. Rain: z < 0 and y > -7. The first three also need x <= 675. Anywhere else
		// all weather is cleared.
		if (transform.position.z >= 0 && transform.position.y > -10 && transform.position.x <= 675) {

			rain.SetActive(false);
			callOnceR = 0;


			snowSystem.SetActive(true);

			if(transform.position.z >= 730 || transform.position.y >= 16) {
				blizzard.SetActive(true);
				// The flag is only raised from 0 to 1, so a blizzard whose sound is already
				// playing (2) is not restarted.
				if(callOnceB == 0) {
					callOnceB = 1;
				}
			}
			else {
				blizzard.SetActive(false);
				callOnceB = 0;
			}

		}

		else if (transform.position.y >= 16 && transform.position.x <= 675) {

			rain.SetActive(false);
			callOnceR = 0;


			snowSystem.SetActive(true);

			if(transform.position.y >= 22) {
				blizzard.SetActive(true);
				if(callOnceB == 0) {
					callOnceB = 1;
				}
			}
			else {
				blizzard.SetActive(false);
				callOnceB = 0;
			}

		}

		else if (transform.position.z < 0 && transform.position.y > -7 && transform.position.x <= 675) {

			callOnceB = 0;
			snowSystem.SetActive(false);
			blizzard.SetActive(false);



			weatherTime += Time.deltaTime;

			// Random.Range(1,100) on ints yields 1 to 99, so rain starts on 51 to 99, a 49 in 99
			// chance. Setting callOnceR stops a second roll in the same cycle.
			if(weatherTime > 200 && callOnceR == 0) {
				chanceRain = Random.Range(1,100);
				if(chanceRain > 50) {
					isRaining = 1;
				}
				callOnceR = 1;
			}

			// At 400 s the cycle restarts: rain stops, and the next roll comes 200 s later.
			if(weatherTime > 400) {
				weatherTime = 0;
				isRaining = 0;
				callOnceR = 0;
			}

				if(isRaining == 1) {
					rain.SetActive(true);
				}

				else {
					rain.SetActive(false);
				}

		}

		else {
			callOnceB = 0;
			callOnceR = 0;
			snowSystem.SetActive(false);
			blizzard.SetActive(false);
			rain.SetActive(false);

			isRaining = 0;
		}







		// A flag value of 1 is a one-frame request: Play is called once and the flag moves to 2,
		// which leaves the sound running. A value of 0 calls Stop every frame.
		if(callOnceB == 1) {
			basicAudioPlayer = basicAudio.GetComponent<AudioSource>();
			basicAudioPlayer.Play();
			callOnceB = 2;
		}

		if(callOnceB == 0) {
			basicAudioPlayer = basicAudio.GetComponent<AudioSource>();
			basicAudioPlayer.Stop();
		}

		if(callOnceR == 1) {
			rainAudioPlayer = rainAudio.GetComponent<AudioSource>();
			rainAudioPlayer.Play();
			callOnceR = 2;
		}

		if(callOnceR == 0) {
			rainAudioPlayer = rainAudio.GetComponent<AudioSource>();
			rainAudioPlayer.Stop();
		}





		// Falling below y = -90 puts the player back at a fixed spawn point.
		if (transform.position.y < -90) {
			transform.position = new Vector3(-2.238f, 0.129f, -60.5f);
		}



		// Bars are 5 units wide per point and 10 high; for example hp 20 gives a width of 100.
		hpBar.GetComponent<RectTransform>().sizeDelta = new Vector2(hp * 5, 10);
		maxHpBar.GetComponent<RectTransform>().sizeDelta = new Vector2(maxHp * 5, 10);

		spBar.GetComponent<RectTransform>().sizeDelta = new Vector2(sp * 5, 10);
		maxSpBar.GetComponent<RectTransform>().sizeDelta = new Vector2(maxSp * 5, 10);

		mpBar.GetComponent<RectTransform>().sizeDelta = new Vector2(mp * 5, 10);
		maxMpBar.GetComponent<RectTransform>().sizeDelta = new Vector2(maxMp * 5, 10);

		hpText.GetComponent<Text>().text = "" + hp;
		mpText.GetComponent<Text>().text = "" + mp;
		spText.GetComponent<Text>().text = "" + sp;




		// A level-up needs xp strictly above lv*50 and gives at most one level per frame. For
		// example, lv 3 and xp 160 gives xp 10 and lv 4. Random.Range(1,3) on ints adds 1 or 2 to
		// each stat. vit/2 is integer division before RoundToInt, so vit 7 adds 3 to maxHp.
		if (xp > lv * 50) {
			xp -= lv * 50;
			print("LEVELED UP");

			str += Random.Range(1, 3);
			dex += Random.Range(1, 3);
			pow += Random.Range(1, 3);
			speed += Random.Range(1, 3);
			vit += Random.Range(1, 3);
			wil += Random.Range(1, 3);
			luck += Random.Range(1, 3);

			lv += 1;


			maxHp += Mathf.RoundToInt(vit / 2);
			maxMp += Mathf.RoundToInt(pow / 2);
			maxSp += Mathf.RoundToInt(wil / 2);
		}


		if (hit == true) {
			hitTime += Time.deltaTime;
			if (hitTime > 0.5) {
				hitTime = 0f;
				hit = false;
			}
		}



		// Dropping below 1 hp loads the main menu without saving.
		if (hp < 1) {
			Application.LoadLevel("MainMenu");
		}






		float maxHpRegenTime = 7.0f;
		float maxMpRegenTime = 6f;
		float maxSpRegenTime = 5f;



		// Integer divisions shorten the base intervals. For example, wil 25 and vit 12 give an hp
		// interval of 7-(2+1) = 4 s, and an sp interval of 5-5 = 0, which adds a point almost
		// every frame.
		maxHpRegenTime -= (wil/10) + (vit/10);
		maxMpRegenTime -= (wil/10) + (pow/10);
		maxSpRegenTime -= (wil/5);




		// Timers run only while below the maximum. The clamps below then cap values that are over
		// the maximum, for example after an outside heal.
		if (hp < maxHp) {
			hpRegenTime += Time.deltaTime;
			if (hpRegenTime > maxHpRegenTime) {
				hp += 1;
				hpRegenTime = 0f;
			}
		}

		if (mp < maxMp) {
			mpRegenTime += Time.deltaTime;
			if (mpRegenTime > maxMpRegenTime) {
				mp += 1;
				mpRegenTime = 0f;	
			}
		}

		if (sp < maxSp) {
			spRegenTime += Time.deltaTime;
			if (spRegenTime > maxSpRegenTime) {
				sp += 1;
				spRegenTime = 0f;
			}
		}


		if (hp > maxHp) {
			hp = maxHp;
		}

		if (mp > maxMp) {
			mp = maxMp;
		}

		if (sp > maxSp) {
			sp = maxSp;
		}





		// strTime counts down in seconds, and strBoost is 5 while any time remains. strTime is
		// saved, so the boost survives reloads.
		if (strTime > 0) {
			strTime -= Time.deltaTime;
			strBoost = 5;
		}

		else {
			strBoost = 0;
		}






		float forw = Input.GetAxis("Vertical") * 5f;
		float turn = Input.GetAxis("Horizontal") * sensitivity;



		if (bedCheck == true) {
			forw *= 0.1f;
			turn *= 0.1f;
		}





		// speed/100 is integer division: below 100 it adds nothing. At 100 to 199 it adds 1, so
		// each frame moves axis*5*(deltaTime+1).
		forw *= (Time.deltaTime + (speed/100));
		turn *= Time.deltaTime;

		transform.Translate (0.0f, 0.0f, forw);
		transform.Rotate (0.0f, turn, 0.0f);



	}





	/// <summary>
	/// Damage is the attack's pow minus defense/2 (integer), but at least 1. For example, pow 10
	/// and defense 7 deal 10-3 = 7.
	/// </summary>
	void OnTriggerEnter(Collider collision) {

		if (collision.gameObject.tag == "enemyAttack") {

			if (hit == false) {
				hit = true;

				int damageDone = collision.gameObject.GetComponent<EnemyAttackPowerHolder>().pow;

				damageDone = damageDone - (defense/2);
				 
				if (damageDone < 1) {
					damageDone = 1;
				}
				



				hp -= damageDone;
			}

		}



	}









	//SAVE AND LOAD METHODS








	void Save() {

		// Writes the same keys Start reads, then PlayerPrefs.Save flushes them to disk.
		x = transform.position.x;
		y = transform.position.y;
		z = transform.position.z;
		rotation = transform.eulerAngles.y;

		PlayerPrefs.SetFloat("x", x);
		PlayerPrefs.SetFloat("y", y);
		PlayerPrefs.SetFloat("z", z);
		PlayerPrefs.SetFloat("rotation", rotation);

		PlayerPrefs.SetFloat("strTime", strTime);

		PlayerPrefs.SetInt("hp", hp);
		PlayerPrefs.SetInt("maxHp", maxHp);

		PlayerPrefs.SetInt("mp", mp);
		PlayerPrefs.SetInt("maxMp", maxMp);

		PlayerPrefs.SetInt("sp", sp);
		PlayerPrefs.SetInt("maxSp", maxSp);

		PlayerPrefs.SetInt("xp", xp);
		PlayerPrefs.SetInt("lv", lv);


		PlayerPrefs.SetInt("str", str);
		PlayerPrefs.SetInt("dex", dex);
		PlayerPrefs.SetInt("pow", pow);
		PlayerPrefs.SetInt("speed", speed);
		PlayerPrefs.SetInt("vit", vit);
		PlayerPrefs.SetInt("wil", wil);
		PlayerPrefs.SetInt("luck", luck);


		PlayerPrefs.SetFloat("weatherTime", weatherTime);
		PlayerPrefs.SetInt("isRaining", isRaining);

		PlayerPrefs.SetInt("magesGuildRank", magesGuildRank);




		PlayerPrefs.Save();
	}






	public void Exit() {

		// Order: this object's save, then the inventory, quest and day-night saves, NPCs, chests
		// and moving NPCs, and finally the scene load. timeScale is reset to 1 so the menu does
		// not start paused.
		Save();


		Time.timeScale = 1;

		PlayerPrefs.SetInt("newGame", 0);



		gameObject.GetComponent<InventoryScript>().Save();

		gameObject.GetComponent<QuestOperator>().Save();

		GameObject.Find("SUN").GetComponent<DayNightCycle>().Save();

	
		// Saves objects named " (1)", " (2)" and so on, up to 998, stopping at the first missing
		// name. Numbering must be contiguous, and each object found needs an NPC_Runner.
		int i = 1;

		while (i < 999) {

			if (GameObject.Find(" (" + i + ")") == null && i != 0) {
				break;
			}

			
			GameObject.Find(" (" + i + ")").GetComponent<NPC_Runner>().Save();
			print(" (" + i + ")");
			
			
			i++;

		}


		
		// Chests are found the same way, as Box1 to Box99, stopping at the first gap.
		i = 1;

		while (i < 100) {
			
			if (GameObject.Find("Box" + i) == null && i != 0) {
				break;
			}

			GameObject.Find("Box" + i).GetComponent<LootChestScript>().Save();
			
			
			i++;
			
		}



		// Keys are built from each object's name, so moving NPCs with the same name overwrite each
		// other's timer and location.
		for (i = 0; i < movingNPCsLimit; i++) {

			float curTimer = movingNPCs[i].GetComponent<MovingNPC>().timer;
			string curName = movingNPCs[i].name;
			int curLoc = movingNPCs[i].GetComponent<MovingNPC>().curLoc;

			PlayerPrefs.SetFloat("timer" + curName, curTimer);
			PlayerPrefs.SetInt("curLoc" + curName, curLoc);

		}








		Application.LoadLevel("MainMenu");

	}
}
