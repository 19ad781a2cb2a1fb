/*
 * Runs the pause-time controls. P freezes the game and fills the stats panel from the object named
 * PLAYER. M and N open and close an aerial camera view, also freezing and unfreezing time. Public
 * methods resume play, teleport the player to a named object, and switch between item-list pages.
 * All panel lookups use GameObject.Find by exact name, so the scene objects must carry those
 * names.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseGame : MonoBehaviour {

    public GameObject pauseMenu;
    public GameObject arialCam;
    public GameObject itemList;
    public GameObject pgTwo;
    public int lv;
    public int xp;
    public int str;
    public int strBoost;
    public int dex;
    public int pow;
    public int vit;
    public int wil;
    public int luck;
    public int speed;
	public bool thing;
	public float time;
	
	void Start () {
		
    }
	// Update is called once per frame
	void Update ()
    {

        if (Input.GetKeyDown(KeyCode.P))
        {
            pauseMenu.SetActive(true);
            // timeScale 0 makes Time.deltaTime zero, so frame-time movement and timers stop
            // everywhere; UnPause sets it back to 1.
            Time.timeScale = 0;
            // The stats are copied when P is pressed, so the panel shows those values and is not
            // refreshed while it stays open.
            lv = GameObject.Find("PLAYER").GetComponent<PlayerScript>().lv;
            xp = GameObject.Find("PLAYER").GetComponent<PlayerScript>().xp;
            str = GameObject.Find("PLAYER").GetComponent<PlayerScript>().str;
            strBoost = GameObject.Find("PLAYER").GetComponent<PlayerScript>().strBoost;
            dex = GameObject.Find("PLAYER").GetComponent<PlayerScript>().dex;
            pow = GameObject.Find("PLAYER").GetComponent<PlayerScript>().pow;
            vit = GameObject.Find("PLAYER").GetComponent<PlayerScript>().vit;
            wil = GameObject.Find("PLAYER").GetComponent<PlayerScript>().wil;
            luck = GameObject.Find("PLAYER").GetComponent<PlayerScript>().luck;
            speed = GameObject.Find("PLAYER").GetComponent<PlayerScript>().speed;
            GameObject.Find("LVTEXT").GetComponent<Text>().text = "Level: " + lv;
            // The cap shown is lv * 50, the same threshold Player_Script levels up at; for
            // example, level 3 shows "of 150".
            GameObject.Find("xpText").GetComponent<Text>().text = "Xp: " + xp + " of " + lv * 50;
            GameObject.Find("textSTR").GetComponent<Text>().text = "Strength: " + str;
            if (strBoost > 0)
            {
                // Any positive strBoost shows a fixed "(+5)", whatever its actual value.
                GameObject.Find("textSTR").GetComponent<Text>().text = "Strength: " + str + " (+5)";
            }
            GameObject.Find("textDexterity").GetComponent<Text>().text = "Dexterity: " + dex;
            GameObject.Find("textSPD").GetComponent<Text>().text = "Speed: " + speed;
            GameObject.Find("textPOW").GetComponent<Text>().text = "Power: " + pow;
            GameObject.Find("textWillpower").GetComponent<Text>().text = "Willpower: " + wil;
            GameObject.Find("textVitality").GetComponent<Text>().text = "Vitality: " + vit;
            GameObject.Find("textLuck").GetComponent<Text>().text = "Luck: " + luck;
        }
		if (Input.GetKeyDown(KeyCode.M))
		{
		    // The aerial view opens only while the pause menu is hidden. thing records that M
		    // froze time, so N only unfreezes a freeze that M made.
		    if(pauseMenu.active == false)
            {
                Time.timeScale = 0;
                arialCam.SetActive(true);
                thing = true;
                time = 0;
            }

		}
		if (Input.GetKeyDown(KeyCode.N))
		{
            if(thing == true)
            {
                Time.timeScale = 1;
                arialCam.SetActive(false);
                thing = false;
            }

		}
    }
    public void UnPause()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
    }
    public void EnteredTeleportPoint()
    {
        // The typed text is used as an exact GameObject name; if nothing has that name, the player
        // stays where it is.
        string teleString = GameObject.Find("inputForCom").GetComponent<Text>().text;
        GameObject player = GameObject.Find("PLAYER");
        GameObject tpTarget = GameObject.Find(teleString);
        if (tpTarget != null)
        {
            player.transform.position = tpTarget.transform.position;
        }
    }
    public void ItemValueListOpen()
    {
        // The two inventory pages are kept exclusive: opening one hides the other.
        itemList.SetActive(true);
        pgTwo.SetActive(false);
    }
    public void ItemValueListClose()
    {
        itemList.SetActive(false);
    }
    public void InventoryPgTwoOpen()
    {
        itemList.SetActive(false);
        pgTwo.SetActive(true);

    }
}
