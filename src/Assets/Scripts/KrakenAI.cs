/*
 * Drives a boss enemy on a repeating 20-second timer. It turns toward a stored player position,
 * plays four arm objects one after another, and switches a water attack on and off. It also takes
 * damage from tagged weapon triggers. Update runs the cycle and clears the short hit lock.
 * OnTriggerEnter works out damage from the weapon's WeaponStatScript and the player's PlayerScript
 * stats. Both need player, which Start finds by name.
 */
using UnityEngine;

public class KrakenAI : MonoBehaviour {

    public GameObject[] armAttack;
    public GameObject waterAttack;
    /// <summary>
    /// Seconds into the current attack cycle; set back to 0 once it passes 20.
    /// </summary>
    public float timer;
    /// <summary>
    /// Aim point for LookAt. It is refreshed only in two time windows, so between them the kraken
    /// keeps facing where the player was.
    /// </summary>
    public Vector3 playerLoc;
    public GameObject player;
    public int hp;
    public int dmg;
    /// <summary>
    /// While true, weapon triggers deal no damage; Update clears it once hitTime passes 0.25
    /// seconds.
    /// </summary>
    public bool hit;
    public float hitTime;

    // Use this for initialization
    void Start () {
        player = GameObject.Find("PLAYER");
    }
	
	// Update is called once per frame
	void Update () {
        print(hp);
        timer += Time.deltaTime;
        // LookAt runs before playerLoc is refreshed below, so the facing uses the previous frame's
        // position.
        transform.LookAt(playerLoc);
        //check die
        if(hp <= 0){
            // This runs every frame while hp is at or below zero; the attack cycle below keeps
            // running either way.
            player.GetComponent<QuestOperator>().quest11progress = 4;
        }





        if (timer < 3){
            playerLoc = player.transform.position;
        }

        // Arms light one at a time in half-second steps from 3.5 to 5.5 s. The bounds are strict,
        // so a frame that lands exactly on 4.0 changes no arm.
        if(timer > 3.5 && timer < 4){
            armAttack[0].SetActive(true);
            armAttack[1].SetActive(false);
            armAttack[2].SetActive(false);
            armAttack[3].SetActive(false);
        }

        if(timer > 4.0 && timer < 4.5){
            armAttack[0].SetActive(false);
            armAttack[1].SetActive(true);
            armAttack[2].SetActive(false);
            armAttack[3].SetActive(false);
        }

        if(timer > 4.5 && timer < 5){
            armAttack[0].SetActive(false);
            armAttack[1].SetActive(false);
            armAttack[2].SetActive(true);
            armAttack[3].SetActive(false);
        }

        if(timer > 5 && timer < 5.5){
            armAttack[0].SetActive(false);
            armAttack[1].SetActive(false);
            armAttack[2].SetActive(false);
            armAttack[3].SetActive(true);
        }

        if(timer > 5.5 && timer < 6){
            armAttack[0].SetActive(false);
            armAttack[1].SetActive(false);
            armAttack[2].SetActive(false);
            armAttack[3].SetActive(false);
        }

        // Second tracking window. From 3 to 7 s the stored position stays fixed, so the arm sweep
        // aims at the earlier spot.
        if(timer > 7 && timer < 12){
            playerLoc = player.transform.position;
        }

        if(timer > 13 && timer < 17){
            waterAttack.SetActive(true);
        }

        // The water attack stays on from 13 to 17 s and is switched off in this quarter-second
        // window.
        if(timer > 17 && timer < 17.25){
            waterAttack.SetActive(false);
        }

        if(timer > 20){
            timer = 0;
        }

        if(hit){
            hitTime += Time.deltaTime;
            if(hitTime > .25f){
                hitTime = 0;
                hit = false;
            }
        }
	}

    private void OnTriggerEnter(Collider collision)
    {

        
        

       
        // Example: pow 5, enchPt 2 and player dex 3 give 10 damage. M2H adds str and strBoost
        // instead of dex, and PH adds the player's pow with no enchantment points.
        if(collision.gameObject.tag == "M1H" && hit == false){
            dmg = collision.gameObject.GetComponent<WeaponStatScript>().pow;
            dmg += collision.gameObject.GetComponent<WeaponStatScript>().enchPt;
            dmg += player.GetComponent<PlayerScript>().dex;
            print(dmg);
            hp -= dmg;
            hit = true;
        }else if(collision.gameObject.tag == "M2H" && hit == false){
            dmg = collision.gameObject.GetComponent<WeaponStatScript>().pow;
            dmg += collision.gameObject.GetComponent<WeaponStatScript>().enchPt;
            dmg += player.GetComponent<PlayerScript>().str;
            dmg += player.GetComponent<PlayerScript>().strBoost;
            print(dmg);
            hp -= dmg;
            hit = true;
        }else if(collision.gameObject.tag == "PH" && hit == false){
            dmg = collision.gameObject.GetComponent<WeaponStatScript>().pow;
            dmg += player.GetComponent<PlayerScript>().pow;
            print(dmg);
            hp -= dmg;
            hit = true;
        }
    }

}
