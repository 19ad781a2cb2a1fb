/*
 * Drives the dialogue, shop, ship travel and quest log scripts through the Game base class's
 * helpers and checks the state they leave. Each test begins with NewGame. Some checks follow a
 * direct call such as Talk.Option4 with no frame in between, and so see that call's own effect.
 * Others follow Host.Run and see what the scripts did in Update.
 */
using UnityEngine;
using Xunit;

public class DialogueTests : Game
{
    [Fact]
    public void Talking_an_NPC_near_turns_to_the_player_and_Z_opens_the_dialogue_until_walking_away_or_pausing()
    {
        NewGame();
        GameObject model = Find("Garin").GetComponent<DialogueForNPC>().model;
        // Thirteen frames at the default 0.02 s pass 0.26 s of game time; the model is still
        // hidden then, so it is talking that shows it.
        Host.Run(13);
        Assert.False(model.activeSelf);
        TalkTo("Garin");
        Assert.True(model.activeSelf);
        // The y angle is compared to two decimal places: Garin has turned toward the player.
        Assert.Equal(90f, Find("Garin").transform.eulerAngles.y, 2);
        Assert.True(Talk.dialogueBox.activeSelf);
        Assert.Equal("Greetings, traveller.", Text("NPCText"));
        Assert.Equal("Hello.", Text("PlayerOption1"));
        Assert.Equal("Goodbye.", Text("PlayerOption6"));
        Talk.Option3();
        Assert.Equal("This is Island Mire.", Text("NPCText"));
        // With the player placed at z = -100, one frame is enough for the dialogue box to close
        // and Talk.NPC to clear.
        Place(0f, 0f, -100f);
        Host.Run(1);
        Assert.False(Talk.dialogueBox.activeSelf);
        Assert.Null(Talk.NPC);
        TalkTo("Garin");
        Input.PressKey(KeyCode.P);
        Host.Run(2);
        Assert.False(Talk.dialogueBox.activeSelf);
    }

    [Fact]
    public void Shops_buy_with_the_value_modifier_into_the_first_free_slot_sell_and_the_general_store_fills_quick_slots()
    {
        NewGame();
        Inventory.gold = 100;
        Inventory.items[0] = 6;
        TalkTo("Shopkeeper");
        Talk.Option4();
        Host.Run(1);
        Assert.True(Talk.sellBox.activeSelf);
        Assert.Equal("Value Modifier: 10%", Text("ValueModText"));
        Talk.sOne();
        // Slot 0 already holds item 6, so the Steel Axe (12) lands in slot 1; gold falls from 100
        // to 61, a price of 39.
        Talk.BuyItem();
        Assert.Equal(12, Inventory.items[1]);
        Assert.Equal("Steel Axe", Inventory.itemsName[1]);
        Assert.Equal(61, Inventory.gold);
        Talk.sTwo();
        Talk.SellItem();
        Assert.Equal(0, Inventory.items[1]);
        // Selling empties slot 1 and pays 31, taking gold from 61 to 92.
        Assert.Equal(92, Inventory.gold);
        Talk.LeaveSellStore();
        Assert.False(Talk.sellBox.activeSelf);
        TalkTo("General Store");
        Talk.Option4();
        Assert.True(Talk.buyBox.activeSelf);
        Talk.BuyItem1();
        Talk.BuyItem2();
        Talk.BuyItem3();
        Assert.Equal(3, Inventory.item1);
        Assert.Equal(-1, Inventory.item2);
        Assert.Equal(11, Inventory.item3);
        // The three general store calls together cost 70 gold, 92 down to 22.
        Assert.Equal(22, Inventory.gold);
        Talk.LeaveBuyStore();
        Assert.False(Talk.buyBox.activeSelf);
    }

    [Fact]
    public void Shops_refuse_a_purchase_without_enough_gold()
    {
        NewGame();
        Inventory.gold = 26;
        TalkTo("Shopkeeper");
        Talk.sTwo();
        Talk.BuyItem();
        TalkTo("General Store");
        Talk.BuyItem1();
        Assert.Equal(0, Inventory.items[0]);
        Assert.Equal(0, Inventory.item1);
        // With 26 gold, neither store changes slot 0, quick slot 1 or the gold.
        Assert.Equal(26, Inventory.gold);
    }

    [Fact]
    public void ShipTravel_the_captain_takes_the_player_to_the_port()
    {
        NewGame();
        TalkTo("Captain Tyrone");
        Talk.Option4();
        Assert.Equal(700f, Player.transform.position.x);
        Assert.Equal(-500f, Player.transform.position.z);
    }

    [Fact]
    public void QuestLog_shows_a_button_for_each_started_quest_and_its_text_for_the_stage()
    {
        NewGame();
        TalkTo("Veri");
        Talk.Option4();
        Input.PressKey(KeyCode.P);
        Host.Run(1);
        Quests.OpenQuestLog();
        Assert.True(Quests.questLogObject.activeSelf);
        Assert.True(Quests.questVeriGhostButton.activeSelf);
        Assert.True(Quests.questTheTempleButton.activeSelf);
        // Talking to Veri starts two quests, so their two buttons show while the one for Garin's
        // staff stays hidden.
        Assert.False(Quests.questGarinStaffButton.activeSelf);
        Quests.OpenLogVeriGhost();
        Assert.False(Quests.questLogObject.activeSelf);
        Assert.True(Quests.questLogViewObject.activeSelf);
        Assert.Equal("Veri's Ghoul: stage 1", Text("QuestLogText"));
        Quests.ExitQuestLog();
        Assert.False(Quests.questLogObject.activeSelf);
        Assert.False(Quests.questVeriGhostButton.activeSelf);
    }
}
