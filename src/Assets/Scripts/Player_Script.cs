/*
 * Drives the player character. Start restores position, facing, stats, name and race label from
 * PlayerPrefs. Update redraws the bars, applies level-ups, regenerates hp, mp and sp, moves and
 * turns from input, and pulls the body down when nothing is underneath. Damage comes from trigger
 * contact with objects tagged enemyAttack, limited by a half-second hit window that Update clears.
 * Exit writes the player's keys, then asks the inventory, the quests and each numbered spawn point
 * to save before loading the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_Script : MonoBehaviour {

    private float
        x,
        y,
        z;
	private float
		rotation;
	private bool
		hit;
	private float
		hitTime;
	
	public int spawnPointCount;
    public string
        playerName;

    public int
        lv,
        xp,
        maxHp,
        hp,
        maxMp,
        mp,
        maxSp,
        sp,
        defense,
        str,
        dex,
        pow,
        speed,
        vit,
        wil,
        luck,
        race;

    private float
        hpRegenTime,
        mpRegenTime,
        spRegenTime,
        sensitivity = 70;

    public GameObject
        hpBar,
        maxHpBar,
        mpBar,
        maxMpBar,
        spBar,
        maxSpBar,
        raceText,
        xpInfo,
        nameDisplay;

    public bool bedCheck;

    void Start()
    {
        // These keys have no suffix, unlike NPC_Runner's per-object keys; a missing key reads as
        // 0.
        x = PlayerPrefs.GetFloat("x");
        y = PlayerPrefs.GetFloat("y");
        z = PlayerPrefs.GetFloat("z");
        rotation = PlayerPrefs.GetFloat("rotation");
        transform.eulerAngles = new Vector3(0, rotation, 0);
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
        // Races 0 to 3 have their own labels; any other value gets the final label.
        if (race == 0)
        {
            raceText.GetComponent<Text>().text = "Human";
        }else if (race == 1)
        {
            raceText.GetComponent<Text>().text = "Dwarf";
        }
        else if (race == 2)
        {
            raceText.GetComponent<Text>().text = "High Elf";
        }
        else if (race == 3)
        {
            raceText.GetComponent<Text>().text = "Wood Elf";
        }
        else
        {
            raceText.GetComponent<Text>().text = "Jimmy";
        }
        nameDisplay.GetComponent<Text>().text = playerName;
     }
    void Update()
    {
        // Each bar is 10 pixels wide per point and 10 tall; for example, 7 of 12 hp gives widths
        // of 70 and 120.
        hpBar.GetComponent<RectTransform>().sizeDelta = new Vector2((hp * 10), 10);
        maxHpBar.GetComponent<RectTransform>().sizeDelta = new Vector2((maxHp * 10), 10);
        spBar.GetComponent<RectTransform>().sizeDelta = new Vector2((sp * 10), 10);
        maxSpBar.GetComponent<RectTransform>().sizeDelta = new Vector2((maxSp * 10), 10);
        mpBar.GetComponent<RectTransform>().sizeDelta = new Vector2((mp * 10), 10);
        maxMpBar.GetComponent<RectTransform>().sizeDelta = new Vector2((maxMp * 10), 10);
        xpInfo.GetComponent<Text>().text = "Lv: " + lv + "  /  Xp: " + xp + " / " + (lv*50);
        // A level-up needs xp strictly above lv * 50 and uses up that amount; for example, level 2
        // with 105 xp becomes level 3 with 5 xp. At most one level is gained per frame, so a
        // larger surplus carries into later frames.
        if(xp > (lv * 50))
        {
            xp -= (lv * 50);
            print("LEVELED UP");
            // Integer Random.Range excludes its upper bound, so each stat gains 1 or 2.
            str += Random.Range(1, 3);
            dex += Random.Range(1, 3);
            pow += Random.Range(1, 3);
            speed += Random.Range(1, 3);
            vit += Random.Range(1, 3);
            wil += Random.Range(1, 3);
            luck += Random.Range(1, 3);
            lv += 1;
        }
		if(hit == true)
		{
		    // While hit is set, OnTriggerEnter ignores further attacks; this clears it after half
		    // a second of scaled game time.
		    hitTime += Time.deltaTime;
		    if(hitTime > .5f)
			{
				hitTime = 0;
			    hit = false;
		    }
		}
		if(hp < 1)
		{
			Application.LoadLevel("MainMenu");
		}


        // Regen intervals shrink as stats rise, using integer division. For example, wil 25 and
        // vit 14 give hpTime 7 - (2 + 1) = 4 seconds per hp point, and spTime 5 - 5 = 0.
        float hpTime = 7;
        float mpTime = 6;
        float spTime = 5;
        hpTime -= ((wil/10) + (vit/10));
        mpTime -= ((wil/10) + (pow/10));
        spTime -= (wil/5);
        // Each pool runs its own timer only while below its max, and gains one point each time the
        // timer passes its interval.
        if(hp < maxHp)
        {
            hpRegenTime += Time.deltaTime;
            if(hpRegenTime > hpTime)
            {
                hp += 1;
                hpRegenTime = 0;
            }
        }
        if(mp < maxMp)
        {
            mpRegenTime += Time.deltaTime;
            if(mpRegenTime > mpTime)
            {
                mp += 1;
                mpRegenTime = 0;
            }
        }
        if (sp < maxSp)
        {
            spRegenTime += Time.deltaTime;
            if(spRegenTime > spTime)
            {
                sp += 1;
                spRegenTime = 0;
            }
        }
        float movement = Input.GetAxis("Vertical") * 5f;
		float rMove = Input.GetAxis("Horizontal") * sensitivity;
        if(bedCheck == true)
        {
            // While bedCheck is set, input is scaled nearly to zero, so the player barely moves or
            // turns.
            movement *= .000001f;
            rMove *= .000001f;
        }
		// speed/100 is integer division, so it adds nothing until speed reaches 100; below that,
		// full input moves 5 units per second.
		movement *= Time.deltaTime + (speed/100);
		rMove *= Time.deltaTime;
		transform.Translate(0, 0, movement);
		transform.Rotate(0, rMove, 0);

        Vector3 down = transform.TransformDirection(Vector3.down);

        // A 2-unit ray along the local down axis looks for ground. With no hit, the player drops 2
        // units this frame, and this repeats each frame until something is below.
        if (Physics.Raycast(transform.position, down, 2))
        {
            return;
        }
        else
        {
            transform.position += (Vector3.down * 2);
        }


    }
	void OnTriggerEnter(Collider collision)
	{
		// Damage is the attack's pow minus defense, with a minimum of 1; for example, pow 6
		// against defense 8 still deals 1.
		if(collision.gameObject.tag == "enemyAttack" && hit == false)
		{
			hit = true;
			int hitPow = collision.gameObject.GetComponent<EnemyAttackPowerHolder>().pow;
            hitPow -= defense;
            if(hitPow < 1)
            {
                hitPow = 1;
            }
            print("DMG Taken: " + hitPow);
			hp -= hitPow;
		}
    }
	private void Save()
	{
        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
        rotation = transform.eulerAngles.y;
        PlayerPrefs.SetFloat("x", x);
        PlayerPrefs.SetFloat("y", y);
        PlayerPrefs.SetFloat("z", z);
        PlayerPrefs.SetFloat("rotation", rotation);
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
        PlayerPrefs.Save();
    }	
    public void Exit()
	{
        // timeScale is reset to 1 because the P and M keys set it to 0, and that value would
        // otherwise still apply after the main menu loads.
        Save();
        Time.timeScale = 1;
		gameObject.GetComponent<InventoryScript>().Save();
		gameObject.GetComponent<QuestOperator>().Save();
		for(int i = 0; i < spawnPointCount; i++)
		{
		    // Spawn points are found by the exact names " (0)", " (1)" and so on, and each must
		    // have an NPC_Runner; spawnPointCount sets how many are saved.
		    GameObject.Find(" (" + i + ")").GetComponent<NPC_Runner>().Save();
			print ("saved object " + i + " count");
		}

		Application.LoadLevel("MainMenu");
	}

}
