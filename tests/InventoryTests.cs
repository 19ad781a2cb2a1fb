/*
 * Drives the player's inventory through the shared Game helpers. Each test starts a new game,
 * writes items straight into the slot arrays or the two quick slots, and then calls the
 * inventory's select and use methods. It checks the player's stats, the slot contents and the HUD
 * text that result. Effects that other components read, such as defense, gold text and the attack
 * script's weapon, are checked only after Host.Run advances a frame. One test also passes its
 * state through SaveAndLoad to show the swapped equipment was saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : Game
{
    /// <summary>
    /// Fills one slot across the five parallel arrays, which share the same index; writing only
    /// some of them would leave a slot whose id disagrees with its name, enchantment or value.
    /// </summary>
    static void Put(int slot, int item, string name, int ench, int enchPt, int value)
    {
        Inventory.items[slot] = item;
        Inventory.itemsName[slot] = name;
        Inventory.itemsEnch[slot] = ench;
        Inventory.itemsEnchPt[slot] = enchPt;
        Inventory.itemsValue[slot] = value;
    }

    [Fact]
    public void Inventory_using_a_slot_drinks_a_potion_and_swaps_equipment_with_the_slot()
    {
        NewGame();
        Put(0, 3, "Health Potion", 12, 5, 30);
        Put(1, 19, "Mithril Sword", 1, 2, 170);
        Put(2, -4, "Mithril Helm", 0, 0, 60);
        Put(3, -14, "Mithril Plate", 0, 0, 90);
        Put(4, -24, "Mithril Greaves", 0, 0, 70);
        Put(5, -33, "Lightning Crystal", 0, 0, 60);
        Player.hp = 4;
        Inventory.UseItem();
        Inventory.sOne();
        Inventory.UseItem();
        // The potion in slot 0 is expected to raise hp from 4 to 9 and to empty the slot to id 0.
        Assert.Equal(9, Player.hp);
        Assert.Equal(0, Inventory.items[0]);
        // Using the now-empty slot 0 again must leave hp unchanged at 9.
        Inventory.sOne();
        Inventory.UseItem();
        Assert.Equal(9, Player.hp);
        // Using slot 1 swaps with the equipped weapon: the equip id becomes 9, and the slot gets
        // back the starting weapon as id 12, named My Old Axe, with value 35.
        Inventory.sTwo();
        Inventory.UseItem();
        Assert.Equal(9, Inventory.weaponEquipID);
        Assert.Equal(12, Inventory.items[1]);
        Assert.Equal("My Old Axe", Inventory.itemsName[1]);
        Assert.Equal(35, Inventory.itemsValue[1]);
        // Slot 2 is used twice in a row; the check on slot 1 shows that these uses leave the
        // weapon slot alone.
        Inventory.sThree();
        Inventory.UseItem();
        Inventory.UseItem();
        Assert.Equal(12, Inventory.items[1]);
        Inventory.sFour();
        Inventory.UseItem();
        Inventory.sFive();
        Inventory.UseItem();
        Inventory.sSix();
        Inventory.UseItem();
        // Slots 2 to 4 now hold whatever the equipment swaps handed back, and slot 5 is left at 0
        // once its crystal is used.
        Assert.Equal(-2, Inventory.items[2]);
        Assert.Equal("Chain Mask", Inventory.itemsName[2]);
        Assert.Equal(-12, Inventory.items[3]);
        Assert.Equal(-22, Inventory.items[4]);
        Assert.Equal(0, Inventory.items[5]);
        Inventory.gold = 7;
        // The frame lets the weapon, enchantment, spell, fire visual, defense and gold reach
        // AttackScript and the HUD texts that are checked next; the weapon's ench 1 and enchPt 2
        // come from the Put into slot 1.
        Host.Run(1);
        AttackScript attack = Find("Main Camera").GetComponent<AttackScript>();
        Assert.Equal(9, attack.weaponID);
        Assert.Equal(1, attack.weaponEnch);
        Assert.Equal(2, attack.weaponEnchPt);
        Assert.Equal(3, attack.spellID);
        Assert.True(Inventory.fireVis.activeSelf);
        Assert.Equal(12, Player.defense);
        Assert.Equal("Defense: 12", Text("DefenseText"));
        Assert.Equal("Gold: 7", Text("GoldText"));
        // The slots are used again after the reload, so the asserts below also show that the worn
        // helm and crystal were saved.
        SaveAndLoad();
        Inventory.sThree();
        Inventory.UseItem();
        // Using slot 2 again swaps the Mithril Helm back in as -4 with its value of 60 intact.
        Assert.Equal(-4, Inventory.items[2]);
        Assert.Equal(60, Inventory.itemsValue[2]);
        // A second crystal placed in slot 5 swaps with the worn one, so the Lightning Crystal
        // returns with its name and value 60.
        Put(5, -31, "Fire Crystal", 0, 0, 40);
        Inventory.sSix();
        Inventory.UseItem();
        Assert.Equal("Lightning Crystal", Inventory.itemsName[5]);
        Assert.Equal(60, Inventory.itemsValue[5]);
    }

    [Fact]
    public void Inventory_quick_slots_use_a_potion_and_wear_a_helm_bought_into_slot_two()
    {
        NewGame("Human", "Barbarian");
        // A Human Barbarian is expected to start with defense 6.
        Assert.Equal(6, Player.defense);
        Inventory.gold = 100;
        // The shopkeeper's BuyItem1 and BuyItem2 fill the quick slots item1 and item2, as the
        // asserts on those fields show; the 100 gold covers both purchases.
        TalkTo("General Store");
        Talk.BuyItem1();
        Talk.BuyItem2();
        Player.hp = 4;
        Inventory.UseItem1();
        Assert.Equal(9, Player.hp);
        Assert.Equal(0, Inventory.item1);
        // The bought helm swaps with the worn one, which lands in item2 as -3; defense drops from
        // 6 to 5 only after the next frame.
        Inventory.UseItem2();
        Assert.Equal(-3, Inventory.item2);
        Host.Run(1);
        Assert.Equal(5, Player.defense);
    }

    [Fact]
    public void Inventory_armour_from_a_quick_slot_with_none_worn_leaves_the_slot_empty()
    {
        NewGame("Human", "Mage");
        // A Mage is given armour ids in both quick slots; with nothing worn to swap back, both
        // slots are expected to go to 0, and defense ends at 2.
        Inventory.item1 = -11;
        Inventory.item2 = -21;
        Inventory.UseItem1();
        Inventory.UseItem2();
        Assert.Equal(0, Inventory.item1);
        Assert.Equal(0, Inventory.item2);
        Host.Run(1);
        Assert.Equal(2, Player.defense);
    }

    [Fact]
    public void Inventory_an_item_a_quick_slot_cannot_use_prints_INVALID_ITEM()
    {
        NewGame();
        Inventory.item1 = 1;
        // Printed captures console output during the call; an id that the quick slot cannot use
        // prints the message and stays in item1.
        Assert.Contains("INVALID ITEM.", Printed(Inventory.UseItem1));
        Assert.Equal(1, Inventory.item1);
    }

    [Fact]
    public void ItemSlots_show_the_icon_enchant_colour_and_tooltip_of_inventory_and_shop_items()
    {
        NewGame();
        Put(0, 11, "Sword", 1, 2, 30);
        // The pause menu is opened with P, and three frames pass before the slot images and
        // tooltips are read.
        Input.PressKey(KeyCode.P);
        Host.Run(3);
        Image slot = Find("Slot1").GetComponent<Image>();
        Assert.Equal("Item-Sword", slot.sprite.name);
        // An enchanted item (ench 1) is expected to tint the slot pure red.
        Assert.Equal(1f, slot.color.r);
        Assert.Equal(0f, slot.color.g);
        // Tooltip lines are separated by a newline followed by "/", in the order name, value,
        // damage, crit chance and enchant points; the values come from the item id and the Put
        // arguments.
        Assert.Equal("Sword\n/Value: 30\n/Damage: 1\n/Crit. Chance: 5\n/Ench. Pts: 2", Text("Slot1Tooltip"));
        Put(0, 3, "Health Potion", 12, 5, 30);
        Host.Run(1);
        Assert.Equal("Health Potion\n/Value: 30\n/Damage: 0\n/Crit. Chance: 0\n/Ench. Pts: 5", Text("Slot1Tooltip"));
        Put(0, 12, "Battle Axe", 0, 0, 35);
        Host.Run(1);
        Assert.Equal("Battle Axe\n/Value: 35\n/Damage: 3\n/Crit. Chance: 7\n/Ench. Pts: 0", Text("Slot1Tooltip"));
        // A slot holding nothing shows the "Inv" sprite and a single-space tooltip, not an empty
        // string.
        Assert.Equal("Inv", Find("Slot2").GetComponent<Image>().sprite.name);
        Assert.Equal(" ", Text("Slot2Tooltip"));
        // The game is unpaused first so that TalkTo's frames run; the shop's Option4 then fills
        // the shop slots from Slot21 onward.
        Find("PauseGame").GetComponent<PauseGame>().UnPause();
        TalkTo("Shopkeeper");
        Talk.Option4();
        Host.Run(1);
        Assert.Equal("Item-BattleAxe", Find("Slot21").GetComponent<Image>().sprite.name);
    }
}
