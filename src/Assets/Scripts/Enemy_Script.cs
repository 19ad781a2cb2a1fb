/*
 * Runs one enemy each frame from its distance to the object named "PLAYER": it wanders when far
 * away, chases when closer and attacks when close, with separate distance bands for melee and
 * ranged enemies chosen by isRanger. OnTriggerEnter turns a weapon touch into damage and sets hit.
 * Update then keeps a half-second window in which no further hit can land, and once hp reaches
 * zero it pays out xp, gold and possibly an item before destroying the enemy. Animation works by
 * switching child objects on and off, driven by timers shared across MoveAnimation,
 * AttackAnimation and Wander.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy_Script : MonoBehaviour
{
    public GameObject player;
    public int hp;
    public string name;
    /// <summary>
    /// Time unit of the attack cycle: melee phases fall on multiples of it, and ranged enemies fire
    /// once attackDelayTime exceeds it.
    /// </summary>
    public float attackDelay;
    /// <summary>
    /// Seconds each walk frame stays visible; one full walk cycle lasts twice this value.
    /// </summary>
    public float animationSpeed;
    /// <summary>
    /// Units per second, used both for chasing and for the walking part of Wander.
    /// </summary>
    public float speed;
    /// <summary>
    /// On death the xp award is an integer Random.Range(xpGive - 1, xpGive + 2), whose upper bound
    /// is exclusive, so xpGive 5 gives 4, 5 or 6; goldGive works the same way.
    /// </summary>
    public int xpGive;
    public int goldGive;
    /// <summary>
    /// Weapon enchantment id that quarters incoming damage; weakEnch quadruples it instead, and the
    /// value 0 never triggers either.
    /// </summary>
    public int resistEnch;
    public int weakEnch;
    /// <summary>
    /// Animation frames are separate child objects, and exactly one is normally active at a time.
    /// </summary>
    public GameObject idle;
    public GameObject move1;
    public GameObject move2;
    public GameObject attack1;
    public GameObject attack2;
    public GameObject nameText;
    public GameObject attackBox; //Active Only when it has to be
    public GameObject projectile; //Same
    public GameObject clone; // Clone of projectile basically

    Rigidbody rig;
    private bool hit; //is it hit
    private float hitTime; //time after hit - used for iFrames
    public float animateTime; //time after animation - used to indicate when to animate
    private float attackDelayTime; //constantly counts up to indicate when to hit player
    public float dist; //dist between player and enemy
    public bool hasAudio;
    public float audioTime;
    public GameObject audioSource;
    AudioSource Aplayer;

    float step;

    int dmg;
    int luck;
    float chance;

    public bool isRanger;

    private float distTime;

    public bool isInRange;
    private bool isOutOfRangeCheck;

    // this is for item gen.
    public int loot; //which item to gen
    public string itemName; //item name
    public int itemEnch; //item ench
    public int itemEnchPt;// ench pt
    public int itemValue;//item value
    public float itemChance;//chance of it generation
    public float genChance;//player luck * item chance

    /// <summary>
    /// Melee only: at or below this distance the enemy stops and attacks rather than chasing, so it
    /// must be below 7 or the chase band is empty.
    /// </summary>
    public float maxRange;

    /// <summary>
    /// Seconds into the 20-second wander cycle; chasing or attacking resets it to 0.
    /// </summary>
    public float wanderTime;
    private float randRot;
    /// <summary>
    /// False means Wander picks a new random heading on its next call.
    /// </summary>
    private bool getRandRot;
    /// <summary>
    /// Makes the idle reset when leaving range happen only once, so frames that Wander later
    /// switches on are not overwritten every frame.
    /// </summary>
    private bool animCheck;
    public Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        nameText = GameObject.Find("EnemyNameDisplay");

        rb = GetComponent<Rigidbody>();

        player = GameObject.Find("PLAYER");
    }

    // Update is called once per frame
    void Update()
    {
        // hit is set by OnTriggerEnter; while it stays true, further trigger hits are ignored.
        if (hit == true)
        {
            hitTime += Time.deltaTime;
            nameText.GetComponent<Text>().text = name;
            nameText.GetComponent<NameDisplay>().timer = 0;
           
            // The death check sits inside the hit block, so hp is only tested during the half
            // second after a hit.
            if (hp <= 0)
            {
                player.GetComponent<PlayerScript>().xp += Random.Range(xpGive - 1, xpGive+2);
                player.GetComponent<InventoryScript>().gold += Random.Range(goldGive - 1, goldGive + 2);

                int playerLuck = player.GetComponent<PlayerScript>().luck;
                // The float roll lies in 0.1..100 and player luck is subtracted from it, so more
                // luck means more drops; for example, roll 30 minus luck 5 gives 25, which drops
                // the item when itemChance is 30.
                genChance = Random.Range(0.1f, 100) ;
                genChance -= playerLuck;
                if (genChance < itemChance)
                {
                    GiveItem();
                }
                


                // Unity destroys the object only after the current Update loop ends, so the rest
                // of this Update still runs this frame.
                Destroy(gameObject);
            }

            // Once 0.5 s have passed since the hit, the enemy can be hit again.
            if (hitTime > 0.5)
            {
                hitTime = 0;
                hit = false;
            }
        }

        // Recomputed every frame; every behaviour choice below depends on it.
        dist = Vector3.Distance(player.transform.position, transform.position);

        // Melee bands: beyond 7 it idles or wanders, from maxRange up to 7 it chases, and at
        // maxRange or closer it attacks.
        if (isRanger == false)
        {
            if (dist > 7)
            {
                attackBox.SetActive(false);
                if (animCheck == false)
                {
                    idle.SetActive(true);
                    move1.SetActive(false);
                    move2.SetActive(false);
                    attack1.SetActive(false);
                    attack2.SetActive(false);
                    animCheck = true;
                }

                // Clearing these means re-entering range starts the walk cycle, attack cycle and
                // sound timer from zero.
                animateTime = 0;
                attackDelayTime = 0;
                audioTime = 0;
                isInRange = false;

                // Beyond 60 units the enemy stands still instead of wandering.
                if(dist < 60)
                {
                    Wander();
                }
            }

            else if (dist <= 7 && dist > maxRange)
            {
                step = speed * Time.deltaTime;

                transform.LookAt(player.transform);
                wanderTime = 0;
                getRandRot = false;
                animCheck = false;
                // Moves along the facing set by the LookAt just above, so the enemy walks straight
                // at the player.
                rb.MovePosition(transform.position + transform.forward * Time.deltaTime * speed);
                MoveAnimation();
                audioTime += Time.deltaTime;
                isInRange = true;
            }
            

            else if (dist <= maxRange)
            {
                // attackDelayTime advances only while the enemy is within attack distance, and its
                // value picks the phase in AttackAnimation.
                attackDelayTime += Time.deltaTime;
                transform.LookAt(player.transform);
                wanderTime = 0;
                getRandRot = false;
                animCheck = false;
                AttackAnimation();
                audioTime += Time.deltaTime;
                isInRange = true;
            }

            // The sound repeats after every 2 s spent chasing or attacking; leaving range resets
            // the count. The ranged branch has no sound.
            if (audioTime > 2 && hasAudio == true)
            {
                Aplayer = audioSource.GetComponent<AudioSource>();
                Aplayer.Play();
                audioTime = 0;
            }

            // A fallback that turns idle on whenever no move or attack frame is active, so the
            // enemy never appears with nothing shown.
            if (move1.active == false &&
                move2.active == false &&
                attack1.active == false &&
                attack2.active == false)
            {
                idle.SetActive(true);
            }
        }

        
        else


        {
            // Ranged bands: beyond 10 it idles or wanders, from over 6 up to 10 it chases, and at
            // 6 or closer it stands and shoots.
            if (dist > 10)
            {
                attackBox.SetActive(false);

                animateTime = 0;
                attackDelayTime = 0;
                isInRange = false;
                if (animCheck == false)
                {
                    idle.SetActive(true);
                    move1.SetActive(false);
                    move2.SetActive(false);
                    attack1.SetActive(false);
                    attack2.SetActive(false);
                    animCheck = true;
                }

                if (dist < 60)
                {
                    Wander();
                }

            }

            else if (dist <= 10 &&  dist > 6)
            {
                step = speed * Time.deltaTime;

                transform.LookAt(player.transform);
                wanderTime = 0;
                getRandRot = false;

                rb.MovePosition(transform.position + transform.forward * Time.deltaTime * speed);
                MoveAnimation();
                isInRange = true;
                animCheck = false;
            }

    
            else if (dist <= 6)
            {
                wanderTime = 0;
                transform.LookAt(player.transform);
                getRandRot = false;

                // For ranged enemies this counter is the cooldown between shots.
                attackDelayTime += Time.deltaTime;

                RangedAttackAnimation();
                isInRange = true;
                animCheck = false;
            }

            if (move1.active == false &&
                move2.active == false &&
                attack1.active == false &&
                attack2.active == false)
            {
                idle.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each call advances a 20-second cycle: face a random heading, stand for 10 s, walk for 6 s
    /// (from 10 to 16), stand until 20, then pick a new heading.
    /// </summary>
    void Wander()
    {
        if (!getRandRot)
        {
            
            // Only the yaw changes; pitch and roll are forced to 0.
            randRot = Random.Range(0.1f, 359);
           

            transform.eulerAngles = new Vector3(0, randRot, 0);
            getRandRot = true;
        }

        wanderTime += Time.deltaTime;

        if(wanderTime >= 10 && wanderTime < 16)
        {
            rb.MovePosition(transform.position + transform.forward * Time.deltaTime * speed);
            MoveAnimation();
        }

        // The cycle restarts only after 20 s; chasing or attacking also restarts it.
        if(wanderTime > 20)
        {
            wanderTime = 0;
            getRandRot = false;
        }
    }
   
    /// <summary>
    /// With animationSpeed 0.25, move1 shows from 0 to 0.25 s, move2 from 0.25 to 0.5 s, and past
    /// 0.5 s the timer resets.
    /// </summary>
    void MoveAnimation()
    {
        animateTime += Time.deltaTime;
        if(animateTime < animationSpeed)
        {
            idle.SetActive(false);
            move1.SetActive(true);
            move2.SetActive(false);
            attack1.SetActive(false);
            attack2.SetActive(false);
        }

        else if (animateTime > animationSpeed && animateTime < (animationSpeed * 2))
        {
            // Only the walk frames are switched here; idle and the attack frames were already
            // turned off by the first branch.
            idle.SetActive(false);
            move1.SetActive(false);
            move2.SetActive(true);
        }

        else if (animateTime > (animationSpeed * 2))
        {
            animateTime = 0;
        }
    }

    /// <summary>
    /// With d = attackDelay: up to d nothing changes, then (d, 2d] shows attack1, (2d, 3d) shows
    /// attack2 with the hitbox on, [3d, 4d) shows idle, and at 4d or more the cycle resets. With d
    /// = 0.5 the hitbox is live from 1.0 to 1.5 s of each 2 s cycle.
    /// </summary>
    void AttackAnimation()
    {
        if (attackDelayTime > attackDelay && attackDelayTime <= (attackDelay * 2))
        {
            attackBox.SetActive(false);
            idle.SetActive(false);
            move1.SetActive(false);
            move2.SetActive(false);
            attack1.SetActive(true);
            attack2.SetActive(false);
        }

        else if (attackDelayTime > (attackDelay * 2) && attackDelayTime < (attackDelay * 3))
        {
            // The hitbox is enabled only during this phase, so the player can only be hurt within
            // it.
            attackBox.SetActive(true);
            idle.SetActive(false);
            move1.SetActive(false);
            move2.SetActive(false);
            attack1.SetActive(false);
            attack2.SetActive(true);
        }

        else if(attackDelayTime >= (attackDelay * 3) && attackDelayTime < (attackDelay * 4))
        {
            attackBox.SetActive(false);
            idle.SetActive(true);
            move1.SetActive(false);
            move2.SetActive(false);
            attack1.SetActive(false);
            attack2.SetActive(false);
        }

        else if (attackDelayTime >= (attackDelay * 4))
        {
            attackDelayTime = 0;
        }
    }

    /// <summary>
    /// Fires one projectile each time attackDelayTime exceeds attackDelay, then restarts the count.
    /// </summary>
    void RangedAttackAnimation()
    {
        if(attackDelayTime > attackDelay)
        {
            clone = Instantiate(projectile, transform.position, transform.rotation);
            rig = clone.GetComponent<Rigidbody>();
            // Velocity is 5 units per second along the enemy's forward axis, which Update has just
            // turned toward the player.
            rig.velocity = transform.TransformDirection(Vector3.forward * 5);

            // Activating the clone makes it run even if the projectile template is inactive.
            clone.SetActive(true);
            
            attackDelayTime = 0;
        }
    }

    /// <summary>
    /// Three weapon tags each add a different player stat to the damage, then share the enchantment
    /// and crit steps; every tag is ignored while hit is true.
    /// </summary>
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "M1H" && !hit)
        {
            dmg = collision.gameObject.GetComponent<WeaponStatScript>().pow;
            dmg += collision.gameObject.GetComponent<WeaponStatScript>().enchPt;
            // The M1H damage is weapon pow plus enchPt plus player dex.
            dmg += player.GetComponent<PlayerScript>().dex;

            luck = player.GetComponent<PlayerScript>().luck;
            int ench = collision.gameObject.GetComponent<WeaponStatScript>().ench;

            // Integer division truncates: 7 becomes 1. If resistEnch and weakEnch are equal, both
            // steps apply, so 7 becomes 1 and then 4.
            if (ench == resistEnch && ench != 0)
            {
                dmg /= 4;
            }

            if (ench == weakEnch && ench != 0)
            {
                dmg *= 4;
            }

            // The roll covers 0..20, lowered by the weapon's critChanceMod; with luck 3 and
            // critChanceMod 5, a crit happens when the roll is 8 or less, which is 40% of the
            // time.
            chance = Random.Range(0f, 1f) * 20;
            chance -= collision.gameObject.GetComponent<WeaponStatScript>().critChanceMod;

            if (chance <= luck)
            {
                dmg *= 2;
            }

            print(dmg);
            // hp may go below zero; Update checks for death in the frames that follow.
            hp -= dmg;
            hit = true;
        }

        else if (collision.gameObject.tag == "M2H" && !hit)
        {
            dmg = collision.gameObject.GetComponent<WeaponStatScript>().pow;
            dmg += collision.gameObject.GetComponent<WeaponStatScript>().enchPt;
            // The M2H damage adds player str and strBoost instead of dex.
            dmg += player.GetComponent<PlayerScript>().str;
            dmg += player.GetComponent<PlayerScript>().strBoost;

            luck = player.GetComponent<PlayerScript>().luck;
            int ench = collision.gameObject.GetComponent<WeaponStatScript>().ench;

            if (ench == resistEnch && ench != 0)
            {
                dmg /= 4;
            }

            if (ench == weakEnch && ench != 0)
            {
                dmg *= 4;
            }

            chance = Random.Range(0f, 1f) * 20;
            chance -= collision.gameObject.GetComponent<WeaponStatScript>().critChanceMod;

            if (chance <= luck)
            {
                dmg *= 2;
            }

            print(dmg);

            hp -= dmg;
            hit = true;
        }

        else if (collision.gameObject.tag == "PH" && !hit)
        {
            dmg = collision.gameObject.GetComponent<WeaponStatScript>().pow;
            // PH damage is weapon pow plus player pow, with no enchPt added.
            dmg += player.GetComponent<PlayerScript>().pow;

            luck = player.GetComponent<PlayerScript>().luck;
            int ench = collision.gameObject.GetComponent<WeaponStatScript>().ench;

            if (ench == resistEnch && ench != 0)
            {
                dmg /= 4;
            }

            if (ench == weakEnch && ench != 0)
            {
                dmg *= 4;
            }

            chance = Random.Range(0f, 1f) * 20;
            chance -= collision.gameObject.GetComponent<WeaponStatScript>().critChanceMod;

            if (chance <= luck)
            {
                dmg *= 2;
            }

            print(dmg);

            hp -= dmg;
            hit = true;
        }
    }

    /// <summary>
    /// Puts the loot data in the first player inventory slot whose item id is 0; if none of the 20
    /// slots is 0, nothing is written.
    /// </summary>
    void GiveItem()
    {



        //the loot goes into the first empty inventory slot
        for (int i = 0; i < 20; i++)
        {
            // An item id of 0 marks an empty slot, the same empty value that ImageManagement
            // displays as blank.
            if (GameObject.Find("PLAYER").GetComponent<InventoryScript>().items[i] == 0)
            {
                GameObject.Find("PLAYER").GetComponent<InventoryScript>().items[i] = loot;
                GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsName[i] = itemName;
                GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsEnch[i] = itemEnch;
                GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsEnchPt[i] = itemEnchPt;
                GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsValue[i] = itemValue;

                break;
            }
        }
    }
}
