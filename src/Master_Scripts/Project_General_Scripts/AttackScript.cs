/*
 * Handles the player's melee, bow and spell attacks by switching which prepared weapon-pose
 * objects are active. Start, and every idle Update, copy the pose set for weaponID into
 * weaponFrame and pick the spell object and cost for spellID. Update then reads four attack axes,
 * starts at most one swing, charges 1 sp per swing and steps the poses on a shared timer. Bows
 * instead fire a cloned arrow with a one-second cooldown. Spells spend mp on PlayerScript and can
 * be cast at most once per half second.
 */
using UnityEngine;

public class AttackScript : MonoBehaviour
{
    private GameObject player;
    /// <summary>
    /// weaponID 0 means no weapon and 11 means the bow. weaponEnch and weaponEnchPt are copied onto
    /// the attack poses each frame.
    /// </summary>
    public int weaponID, weaponEnch, weaponEnchPt, spellID;
    /// <summary>
    /// Melee uses six slots. For the bow only slots 0 to 2 are used: 1 is the arrow template that
    /// gets cloned and 2 is the ready arrow.
    /// </summary>
    public GameObject[] weaponFrame;
    public GameObject[] bow, steelSword, steelAxe, steelHammer, steelSpear, steelMace, cobaltSword, cobaltAxe, cobaltHammer,
    cobaltSpear, blueNecroSword, mithrilHammer, mithrilMace, mithrilSpear, mithrilSword, swordOfSouls, whip;
    private Rigidbody rig;


    /// <summary>
    /// Set when a swing starts and cleared after the single 1 sp deduction.
    /// </summary>
    private bool spRemoveCounter;
    /// <summary>
    /// Shared clock for the running swing. Sharing works because only one swing flag can be set at
    /// a time: the flags are set by an else-if chain, and input is read only when none is set.
    /// </summary>
    private float time;
    /// <summary>
    /// Spell cooldown clock; usedSpell blocks casting until this passes 0.5 s.
    /// </summary>
    private float coolTime;
    /// <summary>
    /// s and m copy the player's sp and mp each frame.
    /// </summary>
    private int s,m, spellCost;

    public GameObject fireBall;
    public GameObject lightMagic;
    public GameObject shock;
    public GameObject freeze;
    public GameObject dark;
    private GameObject clone;

    private GameObject spellObject;

    
    
    /// <summary>
    /// Raw input values for the four attacks; refreshed only while idle and zeroed after each
    /// check.
    /// </summary>
    private float aVaxis = 0f, aRaxis = 0f, aLaxis = 0f, aDaxis = 0f;
    private bool aV, aR, aL, aD;
    private bool usedSpell;
    private int i;
    /// <summary>
    /// Recomputed from weaponID every frame; while it is true the melee swing blocks are skipped.
    /// </summary>
    public bool isBow; 
    private bool bowCoolDown;
    private float bowTime;
    public Component thing;

    // Use this for initialization
    void Start()
    {
        // Gives each spell template its enchantment code through its WeaponStatScript.
        fireBall.GetComponent<WeaponStatScript>().ench = 1;
        freeze.GetComponent<WeaponStatScript>().ench = 2;
        shock.GetComponent<WeaponStatScript>().ench = 7;
        dark.GetComponent<WeaponStatScript>().ench = 9;
        lightMagic.GetComponent<WeaponStatScript>().ench = 8;

        // Loads the six poses for the equipped weapon; the bow branch copies only three and sets
        // isBow.
        if(weaponID == 1){
            for(i=0;i<6;i++){
                weaponFrame[i] = steelSword[i];
            }
        }
        if(weaponID == 2){
            for(i=0;i<6;i++){
                weaponFrame[i] = steelAxe[i];
            }
        }
        if(weaponID == 3){
            for(i=0;i<6;i++){
                weaponFrame[i] = steelHammer[i];
            }
        }
        if(weaponID == 4){
            for(i=0;i<6;i++){
                weaponFrame[i] = steelSpear[i];
            }
        }
        if(weaponID == 5){
            for(i=0;i<6;i++){
                weaponFrame[i] = steelMace[i];
            }
        }
        if(weaponID == 6){
            for(i=0;i<6;i++){
                weaponFrame[i] = mithrilHammer[i];
            }
        }
        if(weaponID == 7){
            for(i=0;i<6;i++){
                weaponFrame[i] = mithrilMace[i];
            }
        }
        if(weaponID == 8){
            for(i=0;i<6;i++){
                weaponFrame[i] = mithrilSpear[i];
            }
        }
        if(weaponID == 9){
            for(i=0;i<6;i++){
                weaponFrame[i] = mithrilSword[i];
            }
        }
        if(weaponID == 10){
            for(i=0;i<6;i++){
                weaponFrame[i] = cobaltSpear[i];
            }
        }
        if(weaponID == 11){
            isBow = true;
            for(i=0;i<3;i++){
                weaponFrame[i] = bow[i];
            }
        }
        if(weaponID == 12){
            for(i=0;i<6;i++){
                weaponFrame[i] = cobaltSword[i];
            }
        }
        if(weaponID == 13){
            for(i=0;i<6;i++){
                weaponFrame[i] = swordOfSouls[i];
            }
        }
        if(weaponID == 14){
            for(i=0;i<6;i++){
                weaponFrame[i] = cobaltAxe[i];
            }
        }
        if(weaponID == 15){
            for(i=0;i<6;i++){
                weaponFrame[i] = whip[i];
            }
        }

        // Shows the idle pose only when a weapon is equipped.
        if(weaponID != 0){
            weaponFrame[0].SetActive(true);
        }



        // Spell IDs 1 to 5 map to an object and an mp cost. Any other ID leaves spellObject null,
        // and the cast check in Update then never passes.
        if(spellID == 1){
            spellObject = fireBall;
            spellCost = 1;
        }
        if(spellID == 2){
            spellObject = lightMagic;
            spellCost = 3;
        }
        if(spellID == 3){
            spellObject = shock;
            spellCost = 2;
        }
        if(spellID == 4){
            spellObject = freeze;
            spellCost = 1;
        }
        if(spellID == 5){
            spellObject = dark;
            spellCost = 5;
        }
    }

    // Update is called once per frame
    void Update()
    {

        if(weaponID != 11){
            isBow = false;
        }

        // Copies the current enchantment onto attack poses 1 to 5 every frame, so a change to
        // weaponEnch applies to the next swing; slot 0 and the bow are left out.
        if(weaponID != 0 && weaponID != 11){
            for(i=1;i<6;i++){
                weaponFrame[i].GetComponent<WeaponStatScript>().ench = weaponEnch;
                weaponFrame[i].GetComponent<WeaponStatScript>().enchPt = weaponEnchPt;
            }
        }
        
        // While idle, the pose set is rebuilt every frame so a new weaponID swaps models. The
        // steps are: hide the old idle and slot 2, copy the new set, then show its idle.
        if(weaponID == 1 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = steelSword[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 2 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = steelAxe[i];
            }
           weaponFrame[0].SetActive(true);
        }

        if(weaponID == 3 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = steelHammer[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 4 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = steelSpear[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 5 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = steelMace[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 6 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = mithrilHammer[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 7 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = mithrilMace[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 8 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = mithrilSpear[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 9 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = mithrilSword[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 10 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = cobaltSpear[i];
            }
            weaponFrame[0].SetActive(true);
        }

        // For the bow, slot 2 (the ready arrow) is shown only when the cooldown is off, so it
        // stays hidden after a shot.
        if(weaponID == 11 && !aV && !aL && !aR && !aD){
            isBow = true;
            weaponFrame[0].SetActive(false);
            for(i=0;i<3;i++){
                weaponFrame[i] = bow[i];
            }
            weaponFrame[0].SetActive(true);

            if(!bowCoolDown){
                weaponFrame[2].SetActive(true);
            }
           
        }

        if(weaponID == 12 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = cobaltSword[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 13 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = swordOfSouls[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 14 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = cobaltAxe[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID == 15 && !aV && !aL && !aR && !aD){
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            for(i=0;i<6;i++){
                weaponFrame[i] = whip[i];
            }
            weaponFrame[0].SetActive(true);
        }

        if(weaponID != 11){
            isBow = false;
        }

        

        

        if(spellID == 1){
            spellObject = fireBall;
            spellCost = 1;
        }
        if(spellID == 2){
            spellObject = lightMagic;
            spellCost = 3;
        }
        if(spellID == 3){
            spellObject = shock;
            spellCost = 2;
        }
        if(spellID == 4){
            spellObject = freeze;
            spellCost = 1;
        }
        if(spellID == 5){
            spellObject = dark;
            spellCost = 5;
        }
        
       

            // Reads the player's current sp and mp each frame; a swing needs s above 0 and a spell
            // needs m of at least spellCost.
            s = GameObject.Find("PLAYER").GetComponent<PlayerScript>().sp;
            m = GameObject.Find("PLAYER").GetComponent<PlayerScript>().mp;
        

        // Axes are read only when no attack is running, so holding an input cannot restart a swing
        // midway.
        if (!aV && !aL && !aR && !aD && s > 0 && weaponID != 0)
        {
             aVaxis = Input.GetAxis("AttackVertical");
             aLaxis = Input.GetAxis("AttackLeft");
             aRaxis = Input.GetAxis("AttackRight");
             aDaxis = Input.GetAxis("AttackStab");
        }

       

        //spells
        float spell1 = Input.GetAxis("Spell1");

        // Example: freeze costs 1 mp, so with m at 1 it casts and leaves mp at 0.
        if(spell1 > 0.1 && m >= spellCost && !usedSpell && spellObject != null){
            // Instantiate copies the template's active state, so SetActive(true) below makes the
            // clone live even if the template is hidden. The clone flies forward at 5 units per
            // second.
            GameObject clone = Instantiate(spellObject, transform.position, transform.rotation);
            rig = clone.GetComponent<Rigidbody>();
            rig.velocity = transform.TransformDirection(Vector3.forward * 5);
            clone.SetActive(true);
            GameObject.Find("PLAYER").GetComponent<PlayerScript>().mp -= spellCost;
            usedSpell = true;
        }

        if(usedSpell){
            coolTime += Time.deltaTime;
            if(coolTime > 0.5){
                coolTime = 0;
                usedSpell = false;
            }
        }


        //remove sp


        if (aVaxis > 0.1)
        {
            // If several attack inputs pass 0.1 at once, the else-if chain keeps only the first,
            // in the order vertical, right, left, stab.
            aV = true;
            spRemoveCounter = true;
        }
        else if (aRaxis > 0.1)
        {
            aR = true;
            spRemoveCounter = true;
        }
        else if (aLaxis > 0.1)
        {
            aL = true;
            spRemoveCounter = true;
        }
        else if (aDaxis > 0.1)
        {
            aD = true;
            spRemoveCounter = true;
        }

        // Zeroing here means a value read this frame starts at most one attack.
        aVaxis = 0f;
        aRaxis = 0f;
        aLaxis = 0f;
        aDaxis = 0f;

        // Charges exactly 1 sp per swing started, however long the swing lasts.
        if (spRemoveCounter)
        {
            GameObject.Find("PLAYER").GetComponent<PlayerScript>().sp -= 1;
            spRemoveCounter = false;
        }
        /* weaponFrame[0] is idle
         weaponFrame[1] aV
         weaponFrame[2] else aV
         weaponFrame[3] else else av
         weaponFrame[4] aR
         weaponFrame[5] aL*/
        //Attack down code
        if (aD && !isBow)
        {
            // Swing timeline on the shared clock: 0 to 0.2 s first pose, 0.2 to 0.4 s second pose,
            // 0.4 to 0.6 s idle pose, then the flag clears. The stab shows slot 2, then slot 3.
            time += Time.deltaTime;
            aVaxis = 0f;
            aRaxis = 0f;
            aLaxis = 0f;
            aDaxis = 0f;
            //prep
            weaponFrame[2].SetActive(true);
            weaponFrame[0].SetActive(false);
            weaponFrame[3].SetActive(false);
            // The first-pose lines run every frame and the later time checks override them in the
            // same frame, so only the latest stage reached stays visible.
            if (time > .2)
            {
                weaponFrame[3].SetActive(true);
                weaponFrame[2].SetActive(false);
                weaponFrame[0].SetActive(false);
            }
            if (time > .4)
            {
                weaponFrame[0].SetActive(true);
                weaponFrame[3].SetActive(false);
                weaponFrame[2].SetActive(false);
            }
            if (time > .6)
            {
                time = 0;
                aD = false;
            }
        }
        //aR attack right code
        if (aR && !isBow)
        {
            // The right swing shows slot 4, then slot 5.
            time += Time.deltaTime;
            aVaxis = 0f;
            aRaxis = 0f;
            aLaxis = 0f;
            aDaxis = 0f;
            //prep
            weaponFrame[4].SetActive(true);
            weaponFrame[0].SetActive(false);
            weaponFrame[5].SetActive(false);
            if (time > .2)
            {
                weaponFrame[5].SetActive(true);
                weaponFrame[1].SetActive(false);
                weaponFrame[4].SetActive(false);
            }
            if (time > .4)
            {
                weaponFrame[0].SetActive(true);
                weaponFrame[5].SetActive(false);
                weaponFrame[4].SetActive(false);
            }
            if (time > .6)
            {
                time = 0;
                aR = false;
            }
        }

        //aL
        if (aL && !isBow)
        {
            // The left swing is the mirror image: slot 5, then slot 4.
            time += Time.deltaTime;
            aVaxis = 0f;
            aRaxis = 0f;
            aLaxis = 0f;
            aDaxis = 0f;
            //prep
            weaponFrame[5].SetActive(true);
            weaponFrame[0].SetActive(false);
            weaponFrame[4].SetActive(false);
            if (time > .2)
            {
                weaponFrame[4].SetActive(true);
                weaponFrame[0].SetActive(false);
                weaponFrame[5].SetActive(false);
            }
            if (time > .4)
            {
                weaponFrame[0].SetActive(true);
                weaponFrame[5].SetActive(false);
                weaponFrame[4].SetActive(false);
            }
            if (time > .6)
            {
                time = 0;
                aL = false;
            }

        }

        
        //av
        if (aV && !isBow)
        {
            // The vertical swing shows slot 1, then slot 2.
            time += Time.deltaTime;
            aVaxis = 0f;
            aRaxis = 0f;
            aLaxis = 0f;
            aDaxis = 0f;
            //prep
           
            weaponFrame[1].SetActive(true);
            weaponFrame[0].SetActive(false);
            weaponFrame[2].SetActive(false);
            if (time > .2)
            {
                
                weaponFrame[2].SetActive(true);
                weaponFrame[1].SetActive(false);
                weaponFrame[0].SetActive(false);
            }
            if (time > .4)
            {
                weaponFrame[0].SetActive(true);
                weaponFrame[1].SetActive(false);
                weaponFrame[2].SetActive(false);
            }
            if (time > .6)
            {
                time = 0;
                aV = false;
            }


            
        }
        
       

        // With a bow, any attack input fires an arrow instead of a swing, after the usual 1 sp
        // charge. The arrow is a clone of slot 1, set slightly lower and launched at 15 units per
        // second, and all four flags clear at once.
        if(aV || aL || aR || aD){
            if(isBow && !bowCoolDown){
                GameObject clone = Instantiate(weaponFrame[1], transform.position, transform.rotation);
                weaponFrame[2].SetActive(false);
                clone.transform.position = new Vector3(clone.transform.position.x, clone.transform.position.y - 0.1079493f, clone.transform.position.z);
                rig = clone.GetComponent<Rigidbody>();
                rig.velocity = transform.TransformDirection(Vector3.forward * 15);
                clone.SetActive(true);
                bowCoolDown = true;
                aV = false;
                aL = false;
                aR = false;
                aD = false;
                
            }
        }

        // Shows the ready arrow again and allows the next shot once bowTime passes 1 s.
        if(bowCoolDown && isBow){
            bowTime += Time.deltaTime;
            if(bowTime > 1){
                weaponFrame[2].SetActive(true);
                bowCoolDown = false;
                bowTime = 0;
            }
            
        }
        
    }

}
