/*
 * Refreshes a UI Image every frame from the item stored at its slot on the object named "PLAYER".
 * Slots 1–20 read InventoryScript's arrays, and slots above 20 read DialogueScriptOperator's
 * arrays. The item id selects a sprite loaded from Resources, and some ids also set fixed damage
 * and crit values. A text object then shows name, value, damage, crit and enchantment points, and
 * the image is tinted by enchantment id.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageManagement : MonoBehaviour
{
    /// <summary>
    /// Slot numbers start at 1: 1–20 map to inventory indices 0–19, and 21 upward map to dialogue
    /// indices from 0.
    /// </summary>
    public int slot;
    /// <summary>
    /// Item id read from the player arrays; 0 means the slot is empty.
    /// </summary>
    public int selectionItem;
    public string name;
    private GameObject npc;
    public GameObject text;

    /// <summary>
    /// dmg and crit come from the fixed id table below, while value, ench and enchPt are copied
    /// from the stored item.
    /// </summary>
    private int dmg, crit, value, ench, enchPt;

    public Color white = Color.white;
    public Color red = Color.red;
    public Color blue = Color.blue;
    /// <summary>
    /// Starts as pure blue; Start turns it into (0.5, 0.5, 1, 1).
    /// </summary>
    public Color lightBlue = Color.blue;
    public Color black = Color.black;
    public Color yellow = Color.yellow;

    void Start()
    {
        // Forces full opacity so tints stay opaque even when the Inspector colours have a lower
        // alpha.
        white.a = 1;
        red.a = 1;
        blue.a = 1;
        black.a = 1;
        yellow.a = 1;
        lightBlue.a = 1;
        lightBlue.r = 0.5f;
        lightBlue.g = 0.5f;
    }

    void Update()
    {

        // Slot 21 reads index 0, slot 22 reads index 1, and so on.
        if(slot >20)
        {
            selectionItem = GameObject.Find("PLAYER").GetComponent<DialogueScriptOperator>().items[slot - 21];
            name = GameObject.Find("PLAYER").GetComponent<DialogueScriptOperator>().itemsName[slot - 21];
            value = GameObject.Find("PLAYER").GetComponent<DialogueScriptOperator>().itemsValue[slot - 21];
            ench = GameObject.Find("PLAYER").GetComponent<DialogueScriptOperator>().itemsEnch[slot - 21];
            enchPt = GameObject.Find("PLAYER").GetComponent<DialogueScriptOperator>().itemsEnchPt[slot - 21];
        }

        // Slot 1 reads index 0; a slot of 0 or below would index out of range.
        if (slot <= 20)
        {
            selectionItem = GameObject.Find("PLAYER").GetComponent<InventoryScript>().items[slot - 1];
            name = GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsName[slot - 1];
            value = GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsValue[slot - 1];
            ench = GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsEnch[slot - 1];
            enchPt = GameObject.Find("PLAYER").GetComponent<InventoryScript>().itemsEnchPt[slot - 1];
        }
 



        // Reset every frame so ids that set no stats show 0 damage and 0 crit.
        dmg = 0;
        crit = 0;

        // An if/else chain on the id: each match loads a sprite by resource name, and only some
        // branches also set dmg and crit.
        if (selectionItem == 1)
        {
            GetComponent<Image>().sprite = Resources.Load("GOLDBRICK", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 2)
        {
            GetComponent<Image>().sprite = Resources.Load("MAGICDUST", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 3)
        {
            GetComponent<Image>().sprite = Resources.Load("potionHealth", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 4)
        {
            GetComponent<Image>().sprite = Resources.Load("potionMagi", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 5)
        {
            GetComponent<Image>().sprite = Resources.Load("potionStamina", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 6)
        {
            GetComponent<Image>().sprite = Resources.Load("RATTAIL", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 7)
        {
            GetComponent<Image>().sprite = Resources.Load("SHARKTOOTH", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 8)
        {
            GetComponent<Image>().sprite = Resources.Load("SKULL", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 9)
        {
            GetComponent<Image>().sprite = Resources.Load("INGOT", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 10)
        {
            GetComponent<Image>().sprite = Resources.Load("MithrilIngot", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == 11)
        {
            // Ids 11–25 carry fixed weapon stats. Several share a sprite with another id (11 and
            // 22, 12 and 24, 8 and 23 and -35), so only the text tells them apart.
            GetComponent<Image>().sprite = Resources.Load("Item-Sword", typeof(Sprite)) as Sprite;
            dmg = 1;
            crit = 5;
        }

        else if (selectionItem == 12)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-BattleAxe", typeof(Sprite)) as Sprite;
            dmg = 3;
            crit = 7;
        }

        else if (selectionItem == 13)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-Hammer", typeof(Sprite)) as Sprite;
            dmg = 3;
            crit = 5;
        }

        else if (selectionItem == 14)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-Spear", typeof(Sprite)) as Sprite;
            dmg = 1;
            crit = 7;
        }

        else if (selectionItem == 15)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-Club", typeof(Sprite)) as Sprite;
            dmg = 2;
            crit = 5;
        }

        else if (selectionItem == 16)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-mHammer", typeof(Sprite)) as Sprite;
            dmg = 6;
            crit = 8;
        }

        else if (selectionItem == 17)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-mClub", typeof(Sprite)) as Sprite;
            dmg = 5;
            crit = 8;
        }

        else if (selectionItem == 18)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-mSpear", typeof(Sprite)) as Sprite;
            dmg = 4;
            crit = 10;
        }

        else if (selectionItem == 19)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-mSword", typeof(Sprite)) as Sprite;
            dmg = 4;
            crit = 8;
        }

        else if (selectionItem == 20)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-Spear 1", typeof(Sprite)) as Sprite;
            dmg = 2;
            crit = 8;
        }

        else if (selectionItem == 21)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-Bow", typeof(Sprite)) as Sprite;
            dmg = 2;
            crit = 10;
        }

        else if (selectionItem == 22)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-Sword", typeof(Sprite)) as Sprite;
            dmg = 2;
            crit = 6;
        }

        else if (selectionItem == 23)
        {
            GetComponent<Image>().sprite = Resources.Load("SKULL", typeof(Sprite)) as Sprite;
            dmg = 7;
            crit = 25;
        }

        else if (selectionItem == 24)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-BattleAxe", typeof(Sprite)) as Sprite;
            dmg = 3;
            crit = 8;
        }

        else if (selectionItem == 25)
        {
            GetComponent<Image>().sprite = Resources.Load("Whip", typeof(Sprite)) as Sprite;
            dmg = 3;
            crit = 15;
        }







        else if (selectionItem == -1)
        {
            // In the armour ids the tens digit picks the piece and the units digit the set: -1,
            // -11 and -21 are helm, chest and greaves of one set, while -3 and -4 series both use
            // the plate sprites.
            GetComponent<Image>().sprite = Resources.Load("ItemLeatherHelm", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == -11)
        {
            GetComponent<Image>().sprite = Resources.Load("ItemLeatherChestPlate", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == -21)
        {
            GetComponent<Image>().sprite = Resources.Load("ItemLeatherGreaves", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == -3)
        {
            GetComponent<Image>().sprite = Resources.Load("ItemPlateHelm", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == -13)
        {
            GetComponent<Image>().sprite = Resources.Load("ItemPlateChestPlate", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == -23)
        {
            GetComponent<Image>().sprite = Resources.Load("ItemPlateGreaves", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == -4)
        {
            GetComponent<Image>().sprite = Resources.Load("ItemPlateHelm", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == -14)
        {
            GetComponent<Image>().sprite = Resources.Load("ItemPlateChestPlate", typeof(Sprite)) as Sprite;
        }

        else if (selectionItem == -24)
        {
            GetComponent<Image>().sprite = Resources.Load("ItemPlateGreaves", typeof(Sprite)) as Sprite;
        }


        else if (selectionItem == -31)
        {
            // Ids -31 to -35 carry damage and crit stats, unlike the armour ids.
            GetComponent<Image>().sprite = Resources.Load("Item-FireCrystal", typeof(Sprite)) as Sprite;
            dmg = 2;
            crit = 10;
        }

        else if (selectionItem == -32)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-LightCrystal", typeof(Sprite)) as Sprite;
            dmg = 4;
            crit = 5;
        }

        else if (selectionItem == -33)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-LightningCrystal", typeof(Sprite)) as Sprite;
            dmg = 3;
            crit = 7;
        }

        else if (selectionItem == -34)
        {
            GetComponent<Image>().sprite = Resources.Load("Item-IceCrystal", typeof(Sprite)) as Sprite;
            dmg = 2;
            crit = 10;
        }

        else if (selectionItem == -35)
        {
            GetComponent<Image>().sprite = Resources.Load("SKULL", typeof(Sprite)) as Sprite;
            dmg = 6;
            crit = 5;
        }



        else
        {
            // Any id without a branch, including the empty id 0, shows the "Inv" sprite.
            GetComponent<Image>().sprite = Resources.Load("Inv", typeof(Sprite)) as Sprite;
        }

        if (selectionItem != 0)
        {
            // For example: "Sword\n/Value: 10\n/Damage: 1\n/Crit. Chance: 5\n/Ench. Pts: 2", where
            // every stat line begins with "/".
            text.GetComponent<Text>().text = name + "\n/Value: " + value  + "\n/Damage: " + dmg + "\n/Crit. Chance: " + crit + "\n/Ench. Pts: " + enchPt;
        }

        else
        {
            // An empty slot shows a single space rather than stats.
            text.GetComponent<Text>().text = " ";
        }


        // Tints: ench 0 white, 1 red, 2 light blue, 3 blue, 7 yellow, 9 black. These are separate
        // ifs with no else, so any other value keeps whatever colour the image already had.
        if(ench == 0)
        {
            GetComponent<Image>().color = white;
        }

        if (ench == 1)
        {
            GetComponent<Image>().color = red;
        }

        if (ench == 2)
        {
            GetComponent<Image>().color = lightBlue;
        }

        if (ench == 3)
        {
            GetComponent<Image>().color = blue;
        }

        if (ench == 7)
        {
            GetComponent<Image>().color = yellow;
        }

        if (ench == 9)
        {
            GetComponent<Image>().color = black;
        }
    }
}
