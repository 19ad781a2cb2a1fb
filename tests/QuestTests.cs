/*
 * Walks each quest through its stages with the shared dialogue helpers. The player talks to an NPC
 * and picks Option 4, then satisfies the objective by killing an enemy, reaching an object or
 * meeting a condition. After each step the test checks the questN progress fields on
 * QuestOperator, and at hand-in it checks the gold and xp reward. Gates and spawned objects are
 * checked in two ways: as destroyed, through Find returning null or a field comparing equal to
 * null, or as hidden, through activeSelf. Some stages need an extra Host.Run after dialogue before
 * their effects appear.
 */
using UnityEngine;
using Xunit;

public class QuestTests : Game
{
    // Option 4 asks for the quest, hands it in and takes each step.
    static void AskAgain(string npc)
    {
        TalkTo(npc);
        Talk.Option4();
        Host.Run(1);
    }

    /// <summary>
    /// Reads gold and xp after TalkTo and just before Option4, so the asserts measure the reward
    /// alone, not anything earned earlier.
    /// </summary>
    static void AssertHandIn(string npc, int gold, int xp)
    {
        TalkTo(npc);
        int goldBefore = Inventory.gold;
        int xpBefore = Player.xp;
        Talk.Option4();
        Host.Run(1);
        Assert.Equal(goldBefore + gold, Inventory.gold);
        Assert.Equal(xpBefore + xp, Player.xp);
    }

    [Fact]
    public void Quest1VerisGhoul_gate_opens_and_the_ghoul_banished_is_rewarded()
    {
        NewGame();
        AskAgain("Veri");
        Assert.Equal(1, Quests.quest1progress);
        // The graveyard gate is destroyed, not hidden, so Find returns null once the quest is
        // taken.
        Assert.Null(Find("GraveyardGate"));
        Kill(Find("Ghoul"));
        Assert.Equal(2, Quests.quest1progress);
        // Handing in is expected to move progress from 2 straight to 4.
        AssertHandIn("Veri", 50, 25);
        Assert.Equal(4, Quests.quest1progress);
    }

    [Fact]
    public void Quest2GarinsStaff_gate_opens_and_the_staff_reached_is_rewarded()
    {
        NewGame();
        QuestGarinStaff garin = Find("Garin").GetComponent<QuestGarinStaff>();
        AskAgain("Garin");
        // Unlike Veri's gate, Garin's gate stays in the scene and is only deactivated.
        Assert.False(garin.gate.activeSelf);
        Reach("GarinStaff");
        Assert.Equal(2, Quests.quest2progress);
        AssertHandIn("Garin", 100, 55);
        Assert.Equal(4, Quests.quest2progress);
    }

    [Fact]
    public void Quest3HjaalsRuby_appears_and_reached_is_rewarded()
    {
        NewGame();
        AskAgain("Hjaal");
        Assert.True(Find("Hjaal").GetComponent<QuestHjaalRuby>().ruby.activeSelf);
        Reach("HjaalRuby");
        Assert.Equal(2, Quests.quest3progress);
        AssertHandIn("Hjaal", 250, 15);
        Assert.Equal(4, Quests.quest3progress);
    }

    [Fact]
    public void Quest4TheTemple_from_the_scout_to_the_amulet_ends_the_game()
    {
        NewGame();
        OoLQuestTheTemple leader = Find("NPC-OrderOfLightLeader").GetComponent<OoLQuestTheTemple>();
        // A new save starts quest 4 at 1 (see the CharacterCreation test), so the scout's Option4
        // moves it to 2.
        AskAgain("OrderOfLightScout");
        Assert.Equal(2, Quests.quest4progress);
        Assert.True(leader.gate1 == null);
        AskAgain("NPC-OrderOfLightLeader");
        // The leader's change to stage 3 and the scout's removal need one more frame after the
        // dialogue.
        Host.Run(1);
        Assert.Equal(3, Quests.quest4progress);
        Assert.Null(Find("OrderOfLightScout"));
        Reach("TempleVase");
        Assert.Equal(4, Quests.quest4progress);
        AskAgain("NPC-OrderOfLightLeader");
        Host.Run(1);
        Assert.True(leader.vampire1.activeSelf);
        // All three vampires must die before progress reaches 6.
        Kill(leader.vampire1);
        Kill(leader.vampire2);
        Kill(leader.vampire3);
        Assert.Equal(6, Quests.quest4progress);
        AskAgain("NPC-OrderOfLightLeader");
        Assert.True(leader.gate3 == null);
        Reach("TempleKey");
        Assert.Equal(8, Quests.quest4progress);
        AskAgain("NPC-OrderOfLightLeader");
        Assert.True(leader.tower.activeSelf);
        int xp = Player.xp;
        Reach("Amulet");
        // Three frames let the amulet's pickup save and load the Ending scene; the save then holds
        // progress 11 and the 200 xp reward.
        Host.Run(3);
        Assert.Equal("Ending", Scene);
        Assert.Equal(11, PlayerPrefs.GetInt("quest4progress"));
        Assert.Equal(xp + 200, PlayerPrefs.GetInt("xp"));
        // W on the Ending screen returns to the MainMenu and clears isEndGame in the save.
        Input.PressKey(KeyCode.W);
        Host.Run(2);
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("isEndGame"));
    }

    [Fact]
    public void Quest5MorjsSword_appears_and_reached_is_rewarded()
    {
        NewGame();
        AskAgain("Morj");
        Assert.True(Find("Morj").GetComponent<QuestMorjSword>().sword.activeSelf);
        Reach("MorjSword");
        Assert.Equal(2, Quests.quest5progress);
        AssertHandIn("Morj", 100, 25);
        Assert.Equal(4, Quests.quest5progress);
    }

    [Fact]
    public void Quest6TrueIce_gate_opens_and_the_ice_reached_is_rewarded()
    {
        NewGame();
        // The fire gate exists from the start and is destroyed when Ignir's quest is taken.
        Assert.True(Find("FireGate").activeSelf);
        AskAgain("Ignir");
        Assert.Null(Find("FireGate"));
        Reach("TrueIce");
        Assert.Equal(2, Quests.quest6progress);
        AssertHandIn("Ignir", 250, 100);
        Assert.Equal(4, Quests.quest6progress);
    }

    [Fact]
    public void Quest7Darkfall_taken_changes_its_dialogue_and_opens_the_first_gate()
    {
        NewGame();
        AskAgain("Darkfall Guard");
        Assert.Equal(1, Quests.quest7progress);
        Assert.False(Find("Darkfall Guard").GetComponent<QuestDarkfall>().gateOne.activeSelf);
        // Taking the quest replaces the player's fourth dialogue option with the reminder line.
        Assert.Equal("Where is Darkfall Cave again?", Find("Darkfall Guard").GetComponent<DialogueForNPC>().playerDialogue[3]);
    }

    [Fact]
    public void Quest8NecroArmour_the_wanderer_appears_then_the_trigger_ends_it()
    {
        NewGame();
        GameObject wanderer = Find("Necromancer").GetComponent<StubNecroArmor>().loneWanderer;
        Assert.False(wanderer.activeSelf);
        AskAgain("Necromancer");
        // The wanderer is activated one frame after the Necromancer's dialogue, not during it.
        Host.Run(1);
        Assert.True(wanderer.activeSelf);
        AskAgain("Lone Wanderer");
        Assert.Equal(2, Quests.quest8progress);
        Reach("NecroArmorTrigger");
        Host.Run(1);
        Assert.Equal(3, Quests.quest8progress);
        Assert.False(wanderer.activeSelf);
    }

    [Fact]
    public void Quest9AlchemistsDust_handed_in_with_dust_is_rewarded_and_returns_after_2100_seconds()
    {
        NewGame();
        AskAgain("Alchemist");
        // Asking again without dust keeps progress at 1 and shows the refusal text.
        Talk.Option4();
        Assert.Equal("No you don't! Go and get some!", Text("NPCText"));
        Assert.Equal(1, Quests.quest9progress);
        // Dust (id 2) held for one frame and then removed must still be refused, so the check
        // looks at what is held at hand-in, not at anything remembered from an earlier frame.
        Inventory.items[5] = 2;
        Host.Run(1);
        Inventory.items[5] = 0;
        Host.Run(1);
        Talk.Option4();
        Assert.Equal("No you don't! Go and get some!", Text("NPCText"));
        Inventory.items[5] = 2;
        Host.Run(1);
        Talk.Option4();
        Host.Run(1);
        // The reward is 15 gold, 1 xp and a first mage guild rank; gold and xp start at 0 in a new
        // save.
        Assert.Equal(15, Inventory.gold);
        Assert.Equal(1, Player.xp);
        Assert.Equal(1, Player.magesGuildRank);
        Assert.Equal(3, Quests.quest9progress);
        // Two frames take the timer past 2100, which resets progress to 0 and changes the
        // Alchemist's line, so the quest can be taken again.
        Find("Alchemist").GetComponent<QuestAlchemyFetchQuest>().timer = 2099.99f;
        Host.Run(2);
        Assert.Equal(0, Quests.quest9progress);
        Assert.Equal("Yes, yes, I do! Go get some!", Find("Alchemist").GetComponent<DialogueForNPC>().npcDialogue[4]);
        Talk.Option4();
        Assert.Equal(1, Quests.quest9progress);
    }

    [Fact]
    public void Quest10RentingARoom_ten_gold_opens_the_bed_which_speeds_time_and_slows_the_player_for_360_seconds_across_a_load()
    {
        NewGame();
        // 5 gold is not enough for the room, so progress stays 0; with 20 gold the price of 10 is
        // taken and the room is rented.
        Inventory.gold = 5;
        TalkTo("Innkeeper");
        Talk.Option2();
        Assert.Equal(0, Quests.quest10progress);
        Inventory.gold = 20;
        Talk.Option2();
        Assert.Equal(10, Inventory.gold);
        Host.Run(1);
        // The host delivers collisions by message, so a Collision naming the player is sent by
        // hand to stand for lying on the bed.
        Collision lying = new Collision();
        lying.gameObject = Find("PLAYER");
        Find("Bed").SendMessage("OnCollisionStay", lying);
        Assert.Equal(5f, Time.timeScale);
        float z = Player.transform.position.z;
        Input.SetAxis("Vertical", 1f);
        Host.Run(1);
        // On the bed, time runs at 5 times normal speed and a frame of forward input moves 0.05,
        // half the 0.1 measured in the Walking test.
        Assert.Equal(z + 0.05f, Player.transform.position.z, 4);
        Find("Bed").SendMessage("OnCollisionExit", lying);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Player.bedCheck);
        // The timer is set to 300 s before the save, and the reload must keep it between 300 and
        // 301.
        Find("Innkeeper").GetComponent<StubRentingRoomRedstone>().timer = 300f;
        Host.Run(1);
        SaveAndLoad();
        Assert.Equal(1, Quests.quest10progress);
        Assert.InRange(Find("Innkeeper").GetComponent<StubRentingRoomRedstone>().timer, 300f, 301f);
        Host.frameTime = 30f;
        // Three 30 s frames take it to about 390, past the 360 s limit, so the rent ends: progress
        // and bedResetTime go back to 0 and the bed is removed.
        Host.Run(3);
        Assert.Equal(0, Quests.quest10progress);
        Assert.Equal(0f, Quests.bedResetTime);
        Assert.Null(Find("Bed"));
    }

    [Fact]
    public void Quest11TheKraken_key_and_entry_wake_the_Kraken_who_fights_and_pays_on_death()
    {
        NewGame();
        QuestTheKraken quest = Find("Harbour Master").GetComponent<QuestTheKraken>();
        AskAgain("Harbour Master");
        Reach("KrakenKey");
        Host.Run(1);
        Assert.Equal(2, Quests.quest11progress);
        Assert.False(quest.gates.activeSelf);
        Reach("KrakenEntry");
        Host.Run(2);
        KrakenAI kraken = quest.kraken.GetComponent<KrakenAI>();
        Assert.True(quest.kraken.activeSelf);
        // At timer 3.6 the kraken's first arm attack is active, and its touch leaves the player at
        // 4 hp.
        kraken.timer = 3.6f;
        Host.Run(1);
        Assert.True(kraken.armAttack[0].activeSelf);
        Touch(Find("PLAYER"), kraken.armAttack[0]);
        Assert.Equal(4, Player.hp);
        kraken.timer = 13.5f;
        Host.Run(1);
        Assert.True(kraken.waterAttack.activeSelf);
        // One weapon hit is expected to leave the kraken at 195 hp; setting hp to 0 then pays 1000
        // gold, ends the quest at 5 and hides the kraken.
        Touch(quest.kraken, Find("Main Camera").GetComponent<AttackScript>().weaponFrame[1]);
        Assert.Equal(195, kraken.hp);
        int gold = Inventory.gold;
        kraken.hp = 0;
        Host.Run(2);
        Assert.Equal(gold + 1000, Inventory.gold);
        Assert.Equal(5, Quests.quest11progress);
        Assert.False(quest.kraken.activeSelf);
    }
}
