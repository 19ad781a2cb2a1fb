/*
 * Keeps one enemy alive at a spawn point. It picks the enemy's prefab from a table chosen by
 * location, and some tables also depend on the player's level. State is stored in PlayerPrefs
 * under keys ending in this GameObject's name, so each spawn point has its own save slot. Start
 * either rebuilds the saved enemy (id, hp, position) or rolls a fresh one, depending on the shared
 * newGame flag. Update checks the distance to the player every five seconds. While the player is
 * at least 60 units away, it counts toward respawning a killed enemy or replacing a living one
 * with a new roll. Save writes back what Start reads.
 */
using UnityEngine;

public class NPC_Runner : MonoBehaviour {

    /// <summary>
    /// Seconds spent 60+ units from the player while no enemy is alive (id 0); at 300 a replacement
    /// is rolled. Save persists it, so the wait carries over between sessions.
    /// </summary>
    private float deadTime;
    /// <summary>
    /// Seconds spent 60+ units away while an enemy is alive; past 30 the enemy is destroyed and
    /// rerolled. It is not cleared when the player comes closer, so separate far-away stretches add
    /// up. Save persists it.
    /// </summary>
    private float resetTime;
  
    /// <summary>
    /// Copied from the player's PlayerScript in Start and in every Update; GetNewEnemy reads it to
    /// choose the level band in locations 1, 2 and 6.
    /// </summary>
    public int playerLevel;
    public GameObject player;
    public GameObject rat;
    public GameObject wolf;
    public GameObject skeleton;
    public GameObject vampire;
    public GameObject ghost;
    public GameObject orc;
    public GameObject yeti;
    public GameObject rogueKnight;
    public GameObject iceElemental;
    public GameObject fireElemental;
    public GameObject vampLord;
    public GameObject caveDragon;
    public GameObject dragonling;
    public GameObject ironGolem;
    public GameObject faraKnight;
    public GameObject cryptKeeper;
    public GameObject fishMan;
    public GameObject lifeElemental;
    /// <summary>
    /// The live enemy instance; a destroyed Unity object compares equal to null, which Update turns
    /// into id 0.
    /// </summary>
    public GameObject currentNPC;
    /// <summary>
    /// The prefab chosen by Start's id lookup or by GetNewEnemy; every Instantiate call in this
    /// class clones it.
    /// </summary>
    public GameObject selectedEnemy;
    public GameObject clone;
    /// <summary>
    /// Chooses the spawn table in GetNewEnemy; values 0 to 13 are handled.
    /// </summary>
    public int location;
    /// <summary>
    /// Read from a shared key: 0 restores saved enemies, 1 rolls new ones, and any other value
    /// leaves this spawn point empty at start.
    /// </summary>
    public int newGame;
    /// <summary>
    /// 0 means no live enemy; 1 to 18 name a prefab. Start's lookup and GetNewEnemy use the same
    /// numbering, and this number is what Save stores.
    /// </summary>
    public int id;
    private int hp;
    public float chance;
    private float x,y,z;
    /// <summary>
    /// Set when the saved id is not 1 to 18, so Start skips creating an instance.
    /// </summary>
    public bool noEnemy;
    /// <summary>
    /// distTime collects frame time between distance checks. dist holds the last measured distance
    /// and starts at 0, so neither timer runs before the first check, about five seconds in.
    /// </summary>
    private float distTime, dist;


    void Start () {
        // newGame is a single shared key, while every other key has this GameObject's name
        // appended, so spawn points need distinct names to keep separate saves.
        newGame = PlayerPrefs.GetInt("newGame");
        deadTime = PlayerPrefs.GetFloat("deadTime" + this.gameObject.name);
        resetTime = PlayerPrefs.GetFloat("resetTime" + this.gameObject.name);
        id = PlayerPrefs.GetInt("id" + this.gameObject.name);
        // Read before any call to GetNewEnemy, because the level bands in its tables depend on it.
        playerLevel = player.GetComponent<PlayerScript>().lv;
        if (newGame == 0)
        {
            // hp and x, y, z hold the values from the last Save that ran with a non-zero id; a
            // Save with id 0 leaves them untouched.
            hp = PlayerPrefs.GetInt("hp" + this.gameObject.name);
            x = PlayerPrefs.GetFloat("x" + this.gameObject.name);
            y = PlayerPrefs.GetFloat("y" + this.gameObject.name);
            z = PlayerPrefs.GetFloat("z" + this.gameObject.name);
            // Maps the saved id back to its prefab. These numbers match the ids assigned in
            // GetNewEnemy, so a change to one table needs the same change in the other.
            if (id == 1)
            {
                selectedEnemy = rat;
            }
            else if (id == 2)
            {
                selectedEnemy = wolf;
            }
            else if (id == 3)
            {
                selectedEnemy = skeleton;
            }
            else if (id == 4)
            {
                selectedEnemy = vampire;
            }
            else if (id == 5)
            {
                selectedEnemy = ghost;
            }
            else if (id == 6)
            {
                selectedEnemy = orc;
            }
            else if (id == 7)
            {
                selectedEnemy = yeti;
            }
            else if (id == 8)
            {
                selectedEnemy = rogueKnight;
            }
            else if (id == 9)
            {
                selectedEnemy = iceElemental;
            }
            else if (id == 10)
            {
                selectedEnemy = fireElemental;
            }
            else if (id == 11)
            {
                selectedEnemy = vampLord;
            }
            else if (id == 12)
            {
                selectedEnemy = caveDragon;
            }
            else if (id == 13)
            {
                selectedEnemy = dragonling;
            }
            else if (id == 14)
            {
                selectedEnemy = ironGolem;
            }
            else if (id == 15)
            {
                selectedEnemy = faraKnight;
            }
            else if (id == 16)
            {
                selectedEnemy = cryptKeeper;
            }
            else if (id == 17)
            {
                selectedEnemy = fishMan;
            }
            else if (id == 18)
            {
                selectedEnemy = lifeElemental;
            }
            else
            {
                // An id of 0 (no enemy alive at save time) or an unknown id ends here and no
                // instance is made; Update then counts deadTime toward a respawn.
                noEnemy = true;
            }
            if (!noEnemy)
            {
                // The clone is created at this spawn point and then moved to the saved position.
                // SetActive(true) makes it active whatever the prefab's own state.
                clone = Instantiate(selectedEnemy, transform.position, transform.rotation);
                clone.transform.position = new Vector3(x, y, z);
                clone.SetActive(true);
                currentNPC = clone;
                // Restores the saved hp, so an enemy that was wounded at save time comes back
                // wounded.
                currentNPC.GetComponent<Enemy_Script>().hp = hp;
            }
        }
        else if (newGame == 1)
        {
            // A fresh roll for a new game; the enemy appears at this spawn point's own position,
            // not a saved one.
            GetNewEnemy();
            
            clone = Instantiate(selectedEnemy, transform.position, transform.rotation);
            clone.SetActive(true);
            currentNPC = clone;
            print(id);
        }
        else
        {
            // With newGame neither 0 nor 1, nothing spawns and id keeps its saved value until
            // Update sees currentNPC is null and sets id to 0.
            currentNPC = null;
        }
    }
    void Update () {
        playerLevel = player.GetComponent<PlayerScript>().lv;
        distTime += Time.deltaTime;
        // Distance is sampled only every five seconds; between samples the branches below use the
        // last measured value.
        if (distTime > 5)
        {
            dist = Vector3.Distance(player.transform.position, this.transform.position);
            distTime = 0;
        }
        // Dead case: the last sampled distance must be 60 or more for a total of 300 seconds
        // before a replacement is rolled at this spawn point.
        if (dist >= 60 && id == 0)
        {
            deadTime += Time.deltaTime;
            if (deadTime >= 300)
            {
                GetNewEnemy();
                deadTime = 0;
                clone = Instantiate(selectedEnemy, transform.position, transform.rotation);
                clone.SetActive(true);
                currentNPC = clone;
            }
        }
        else if (dist >= 60 && id != 0)
        {
            resetTime += Time.deltaTime;
            // Live case: after more than 30 accumulated far-away seconds, the current enemy is
            // destroyed and replaced by a new roll, which may be a different type if the level
            // band or chance differs.
            if (resetTime > 30)
            {
                Destroy(currentNPC);
                GetNewEnemy();
                clone = Instantiate(selectedEnemy, transform.position, transform.rotation);
                clone.SetActive(true);
                currentNPC = clone;
                resetTime = 0;
            }
        }
        // A killed enemy compares equal to null, so id drops to 0 here; this switches Update to
        // the deadTime branch and makes Save skip hp and position.
        if (currentNPC == null)
        {
            id = 0;
        }
    }
    
    /// <summary>
    /// Rolls chance uniformly in [0, 1] and walks the cumulative thresholds of the table for
    /// location, setting both selectedEnemy and id. Each band's width is its probability. For
    /// location 0: rat 63%, fishMan 2%, dragonling 4%, faraKnight 1%, wolf 29%, and rogueKnight the
    /// rest from 0.99 to 1. For a location outside 0 to 13 neither field changes, so the previous
    /// selection and id remain.
    /// </summary>
    private void GetNewEnemy()
    {
        chance = Random.Range(0f, 1);
        if (location == 0)
        {
            if (chance < 0.63)
            {
                selectedEnemy = rat;
                id = 1;
            }
            else if (chance >= 0.63 && chance < 0.65)
            {
                selectedEnemy = fishMan;
                id = 17;
            }
            else if (chance >= 0.65 && chance < 0.69)
            {
                selectedEnemy = dragonling;
                id = 13;
            }
            else if (chance >= 0.69 && chance < 0.7)
            {
                selectedEnemy = faraKnight;
                id = 15;
            }
            else if (chance >= 0.7 && chance < 0.99)
            {
                selectedEnemy = wolf;
                id = 2;
            }
            else
            {
                selectedEnemy = rogueKnight;
                id = 8;
            }
        }
        else if (location == 1)
        {
            // Bands are below 3, 3 to 5, and 6 and up; higher bands add cryptKeeper and vampire.
            // For example, level 4 with chance 0.93 passes 0.9 and gives cryptKeeper, id 16.
            if (playerLevel < 3)
            {
                if (chance < 0.8)
                {
                    selectedEnemy = skeleton;
                    id = 3;
                }
                else
                {
                    selectedEnemy = ghost;
                    id = 5;
                }
            }
            else if (playerLevel >= 3 && playerLevel < 6)
            {
                if (chance < 0.5)
                {
                    selectedEnemy = skeleton;
                    id = 3;
                }
                else if (chance >= 0.5 && chance < 0.9)
                {
                    selectedEnemy = ghost;
                    id = 5;
                }
                else
                {
                    selectedEnemy = cryptKeeper;
                    id = 16;
                }
            }
            else
            {
                if (chance < 0.2)
                {
                    selectedEnemy = skeleton;
                    id = 3;
                }
                else if (chance >= 0.2 && chance < 0.6)
                {
                    selectedEnemy = ghost;
                    id = 5;
                }
                else if (chance >= 0.6 && chance < 0.8)
                {
                    selectedEnemy = vampire;
                    id = 4;
                }
                else
                {
                    selectedEnemy = cryptKeeper;
                    id = 16;
                }
            }
        }
        else if (location == 2)
        {
            // Bands are below 4, 4 to 6, and 7 and up. For example, level 5 with chance 0.45
            // passes 0.3 but not 0.6, giving wolf, id 2.
            if (playerLevel < 4)
            {
                if (chance < 0.7)
                {
                    selectedEnemy = rat;
                    id = 1;
                }
                else if (chance >= 0.7 && chance < 0.9)
                {
                    selectedEnemy = wolf;
                    id = 2;
                }
                else
                {
                    selectedEnemy = skeleton;
                    id = 3;
                }
            }
            else if (playerLevel >= 4 && playerLevel < 7)
            {
                if (chance < 0.3)
                {
                    selectedEnemy = rat;
                    id = 1;
                }
                else if (chance >= 0.3 && chance < 0.6)
                {
                    selectedEnemy = wolf;
                    id = 2;
                }
                else
                {
                    selectedEnemy = vampire;
                    id = 4;
                }
            }
            else
            {
                if (chance < 0.4)
                {
                    selectedEnemy = wolf;
                    id = 2;
                }
                else if (chance >= 0.4 && chance < 0.9)
                {
                    selectedEnemy = vampire;
                    id = 4;
                }
                else
                {
                    selectedEnemy = rogueKnight;
                    id = 8;
                }
            }
        }
        else if (location == 3)
        {
            // Locations 3, 5, 8, 10 and 13 each have a single type and ignore chance.
            selectedEnemy = orc;
            id = 6;
        }
        else if (location == 4)
        {
            if (chance < 0.6)
            {
                selectedEnemy = wolf;
                id = 2;
            }
            else if (chance >= 0.6 && chance < 0.98)
            {
                selectedEnemy = iceElemental;
                id = 9;
            }
            else
            {
                selectedEnemy = yeti;
                id = 7;
            }
        }
        else if (location == 5)
        {
            selectedEnemy = yeti;
            id = 7;
        }
        else if (location == 6)
        {
            // Bands are below 2, 2 to 4, and 5 and up; rogueKnight only appears from level 2, and
            // rat drops out from level 5.
            if (playerLevel < 2)
            {
                if (chance < 0.8)
                {
                    selectedEnemy = rat;
                    id = 1;
                }
                else
                {
                    selectedEnemy = skeleton;
                    id = 3;
                }
            }
            else if (playerLevel >= 2 && playerLevel < 5)
            {
                if (chance < 0.5)
                {
                    selectedEnemy = rat;
                    id = 1;
                }
                else if (chance >= 0.5 && chance < 0.99)
                {
                    selectedEnemy = skeleton;
                    id = 3;
                }
                else
                {
                    selectedEnemy = rogueKnight;
                    id = 8;
                }
            }
            else
            {
                if (chance < 0.5)
                {
                    selectedEnemy = skeleton;
                    id = 3;
                }
                else
                {
                    selectedEnemy = rogueKnight;
                    id = 8;
                }
            }
        }
        else if (location == 7)
        {
            if (chance < 0.3)
            {
                selectedEnemy = skeleton;
                id = 3;
            }
            else if (chance >= 0.3 && chance < 0.4)
            {
                selectedEnemy = ghost;
                id = 5;
            }
            else
            {
                selectedEnemy = fireElemental;
                id = 10;
            }
        }
        else if (location == 8)
        {
            selectedEnemy = vampLord;
            id = 11;
        }
        else if (location == 9)
        {
            // Each of the ten types gets a 0.1-wide band. Earlier branches have already excluded
            // lower values, so only upper bounds are tested.
            if (chance < 0.1)
            {
                selectedEnemy = rat;
                id = 1;
            }
            else if(chance < 0.2)
            {
                selectedEnemy = wolf;
                id = 2;
            }
            else if (chance < 0.3)
            {
                selectedEnemy = skeleton;
                id = 3;
            }
            else if (chance < 0.4)
            {
                selectedEnemy = vampire;
                id = 4;
            }
            else if (chance < 0.5)
            {
                selectedEnemy = ghost;
                id = 5;
            }
            else if (chance < 0.6)
            {
                selectedEnemy = orc;
                id = 6;
            }
            else if (chance < 0.7)
            {
                selectedEnemy = yeti;
                id = 7;
            }
            else if (chance < 0.8)
            {
                selectedEnemy = rogueKnight;
                id = 8;
            }
            else if (chance < 0.9)
            {
                selectedEnemy = iceElemental;
                id = 9;
            }
            else
            {
                selectedEnemy = fireElemental;
                id = 10;
            }
        }
        else if (location == 10)
        {
            selectedEnemy = rat;
            id = 1;
        }
        else if (location == 11)
        {
            if (chance < 0.9)
            {
                selectedEnemy = iceElemental;
                id = 9;
            }
            else
            {
                selectedEnemy = yeti;
                id = 7;
            }
        }
        else if (location == 12)
        {
            if (chance < 0.5)
            {
                selectedEnemy = caveDragon;
                id = 12;
            }
            else
            {
                selectedEnemy = ironGolem;
                id = 14;
            }
        }
        else if (location == 13)
        {
            selectedEnemy = lifeElemental;
            id = 18;
        }
    }
	
    /// <summary>
    /// Player_Script.Exit calls this for each spawn point. It writes under the same name-suffixed
    /// keys Start reads. With id 0, only id and the two timers are written, and the earlier hp and
    /// position keys stay as they were.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("id" + this.gameObject.name, id);
        PlayerPrefs.SetFloat("deadTime" + this.gameObject.name, deadTime);
        PlayerPrefs.SetFloat("resetTime" + this.gameObject.name, resetTime);
        if (id != 0)
        {
            // Reads from the live instance, so currentNPC must be non-null whenever id is
            // non-zero; Update keeps this true by setting id to 0 once the instance is gone.
            hp = currentNPC.GetComponent<Enemy_Script>().hp;
            PlayerPrefs.SetInt("hp" + this.gameObject.name, hp);
            x = currentNPC.transform.position.x;
            y = currentNPC.transform.position.y;
            z = currentNPC.transform.position.z;
            PlayerPrefs.SetFloat("x" + this.gameObject.name, x);
            PlayerPrefs.SetFloat("y" + this.gameObject.name, y);
            PlayerPrefs.SetFloat("z" + this.gameObject.name, z);
        }
    }
}
