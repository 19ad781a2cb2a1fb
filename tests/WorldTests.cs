/*
 * Covers world systems outside the player's own scripts: saving across a program restart, loot
 * chests, wandering NPCs, the pause menu and map, the tutorial, the portal, doors, distance
 * culling, billboards, fire effects, statue poses, terrain trees and map icon names. Each test
 * sets a position, timer or input and then advances frames with Host.Run before it reads the
 * scene. Several tests pass the state through a save, or through Host.Reset, to check what the
 * save keeps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Game
{
    [Fact]
    public void SaveAndExitLoadGame_the_saved_game_comes_back_after_the_program_restarts()
    {
        NewGame();
        TalkTo("Garin");
        Talk.Option4();
        Inventory.gold = 77;
        Inventory.items[0] = 6;
        Find("SUN").GetComponent<DayNightCycle>().timeRot = 100f;
        // A timer just short of 60 s moves the merchant to its next place on this frame, so the
        // save records curLoc 1.
        Find("Wandering Merchant").GetComponent<MovingNPC>().timer = 59.99f;
        Host.Run(1);
        Place(5f, 0f, -50f);
        Player.Exit();
        Host.Run(1);
        Assert.Equal("MainMenu", Scene);
        Find("MainMenuManager").GetComponent<MainMenuManager>().Exit();
        // Host.Reset clears all engine state as a restart would; the PLAYERPREFS_FILE variable is
        // still set, so the reload reads the same save file.
        Host.Reset();
        Scenes.Open("MainMenu");
        Find("MainMenuManager").GetComponent<MainMenuManager>().LoadGameClick();
        Host.Run(1);
        Assert.Equal(5f, Player.transform.position.x);
        Assert.Equal(-50f, Player.transform.position.z);
        Assert.Equal("Aria", Text("NameText"));
        Assert.Equal(77, Inventory.gold);
        Assert.Equal(6, Inventory.items[0]);
        Assert.Equal(1, Quests.quest2progress);
        // The saved angle of 100 has advanced 0.02 by the time it is read, the same 0.01-per-frame
        // step seen in the DayAndNight test.
        Assert.Equal(100.02f, Find("SUN").GetComponent<DayNightCycle>().timeRot, 3);
        Assert.Equal(1, Find("Wandering Merchant").GetComponent<MovingNPC>().curLoc);
        // The NPC runner's current NPC is expected to be an Orc clone again after the reload.
        Assert.Equal("Orc(Clone)", Find(" (1)").GetComponent<NPC_Runner>().currentNPC.name);
    }

    [Fact]
    public void LootChests_C_near_a_closed_chest_takes_its_item_it_stays_open_after_a_save_and_refills_after_1000_seconds()
    {
        NewGame();
        // At z -105 the chest is too far away for C to open it; at -102 it is close enough, and
        // two frames later the Gold Brick (id 1, value 100) is in slot 0.
        Place(0f, 0f, -105f);
        Input.PressKey(KeyCode.C);
        Host.Run(1);
        Assert.Equal(0, Inventory.items[0]);
        Place(0f, 0f, -102f);
        Input.PressKey(KeyCode.C);
        Host.Run(2);
        Assert.Equal(1, Inventory.items[0]);
        Assert.Equal("Gold Brick", Inventory.itemsName[0]);
        Assert.Equal(100, Inventory.itemsValue[0]);
        SaveAndLoad();
        LootChestScript chest = Find("Box1").GetComponent<LootChestScript>();
        // The opened lid state is saved, so the chest is still open after reloading.
        Assert.True(chest.lidOpen.activeSelf);
        Assert.False(chest.lidClosed.activeSelf);
        Place(0f, 0f, 0f);
        // The player is moved away first; twelve 100 s frames give 1200 s, past the 1000 s refill,
        // and the closed lid returns.
        Host.frameTime = 100f;
        Host.Run(12);
        Assert.True(chest.lidClosed.activeSelf);
    }

    [Fact]
    public void MovingNpcs_move_to_the_next_place_in_turn_while_the_player_is_far_from_all_of_them()
    {
        NewGame();
        MovingNPC merchant = Find("Wandering Merchant").GetComponent<MovingNPC>();
        Assert.Equal(300f, merchant.transform.position.x);
        merchant.timer = 59.99f;
        Host.Run(1);
        Assert.Equal(400f, merchant.transform.position.x);
        // With the player standing near the next place, the merchant must stay at curLoc 1.
        Place(400f, 0f, -290f);
        merchant.timer = 59.99f;
        Host.Run(1);
        Assert.Equal(1, merchant.curLoc);
        Place(0f, 0f, 0f);
        Host.Run(1);
        // Once the player is far away, the next 60 s mark moves the merchant on, wrapping from the
        // last place back to curLoc 0 at x 300.
        merchant.timer = 59.99f;
        Host.Run(1);
        Assert.Equal(0, merchant.curLoc);
        Assert.Equal(300f, merchant.transform.position.x);
    }

    [Fact]
    public void PauseMenuAndMap_P_pauses_with_the_stats_the_value_list_and_page_two_and_UnPause_resumes()
    {
        NewGame();
        PauseGame pause = Find("PauseGame").GetComponent<PauseGame>();
        Input.PressKey(KeyCode.P);
        Host.Run(1);
        Assert.True(pause.pauseMenu.activeSelf);
        // Pausing sets timeScale to 0, and the stats texts show the level 1 values of a new save.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Level: 1", Text("LVTEXT"));
        Assert.Equal("Xp: 0 of 50", Text("xpText"));
        Assert.Equal("Strength: 2", Text("textSTR"));
        Assert.Equal("Dexterity: 4", Text("textDexterity"));
        Assert.Equal("Willpower: 4", Text("textWillpower"));
        pause.ItemValueListOpen();
        Assert.True(pause.itemList.activeSelf);
        // The value list and page two exclude each other: opening one hides the other, and
        // ItemValueListClose hides both.
        pause.InventoryPgTwoOpen();
        Assert.False(pause.itemList.activeSelf);
        Assert.True(pause.pgTwo.activeSelf);
        pause.ItemValueListOpen();
        pause.ItemValueListClose();
        Assert.False(pause.itemList.activeSelf);
        Assert.False(pause.pgTwo.activeSelf);
        pause.UnPause();
        Assert.False(pause.pauseMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // An active 10 s strength boost shows as "(+5)" after the base strength when the menu is
        // reopened.
        Player.strTime = 10f;
        Host.Run(1);
        Input.PressKey(KeyCode.P);
        Host.Run(1);
        Assert.Equal("Strength: 2 (+5)", Text("textSTR"));
    }

    [Fact]
    public void PauseMenuAndMap_M_shows_the_map_N_hides_it_and_a_typed_place_teleports()
    {
        NewGame();
        PauseGame pause = Find("PauseGame").GetComponent<PauseGame>();
        Input.PressKey(KeyCode.M);
        Host.Run(1);
        Assert.True(pause.arialCam.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Input.PressKey(KeyCode.N);
        Host.Run(1);
        Assert.False(pause.arialCam.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // N only restores time when the map is what was open; with the pause menu open, timeScale
        // stays 0.
        Input.PressKey(KeyCode.P);
        Host.Run(1);
        Input.PressKey(KeyCode.N);
        Host.Run(1);
        Assert.Equal(0f, Time.timeScale);
        // The place name typed into the teleport box moves the player to that point, here x 700
        // and z -495.
        Find("inputForCom").GetComponent<Text>().text = "Stonemire";
        pause.EnteredTeleportPoint();
        Assert.Equal(700f, Player.transform.position.x);
        Assert.Equal(-495f, Player.transform.position.z);
    }

    [Fact]
    public void Tutorial_shows_the_text_of_the_marker_near_in_the_cave_and_nothing_elsewhere()
    {
        NewGame();
        GameObject background = Find("PLAYER").GetComponent<RunTutorial>().background;
        Assert.Equal("W and S walk, A and D turn.", Text("TutorialText"));
        Assert.True(background.activeSelf);
        // Near the cave marker the text changes to the attack hint; away from all markers it
        // becomes a single space and the background is hidden.
        Place(-35f, -18.77f, -212f);
        Host.Run(1);
        Assert.Equal("Swing your weapon with the attack keys.", Text("TutorialText"));
        Place(-30f, -18.77f, -240f);
        Host.Run(1);
        Assert.Equal(" ", Text("TutorialText"));
        Assert.False(background.activeSelf);
        Place(-35f, -18.77f, -212f);
        Host.Run(1);
        // After the cave, a spot near the start at z -60 still shows nothing.
        Place(0f, 0f, -60f);
        Host.Run(1);
        Assert.Equal(" ", Text("TutorialText"));
        Assert.False(background.activeSelf);
    }

    [Fact]
    public void Portal_entry_shows_from_the_level_limit_on()
    {
        NewGame();
        PortalScript portal = Find("Portal").GetComponent<PortalScript>();
        // Six 1 s frames are not enough to show the portal at level 1, but six more at level 5
        // are.
        Host.frameTime = 1f;
        Host.Run(6);
        Assert.False(portal.entry.activeSelf);
        Player.lv = 5;
        Host.Run(6);
        Assert.True(portal.entry.activeSelf);
    }

    [Fact]
    public void Doors_move_the_player_who_touches_them_to_their_point()
    {
        NewGame();
        Collision touch = new Collision();
        // An orc touching the door is expected at x 150 afterwards; only the player is moved to
        // the door's point at y -20, z -300.
        touch.gameObject = Find("Orc(Clone)");
        Find("CryptDoor").SendMessage("OnCollisionEnter", touch);
        Assert.Equal(150f, touch.gameObject.transform.position.x);
        touch.gameObject = Find("PLAYER");
        Find("CryptDoor").SendMessage("OnCollisionEnter", touch);
        Assert.Equal(-300f, Player.transform.position.z);
        Assert.Equal(-20f, Player.transform.position.y);
    }

    [Fact]
    public void DistantObjects_renderers_and_particles_are_off_beyond_120_and_on_within()
    {
        NewGame();
        Renderer tree = Find("Tree").GetComponent<Renderer>();
        ParticleSystem smoke = Find("ChimneySmoke").GetComponent<ParticleSystem>();
        // From the start point the tree and smoke are more than 120 away and stay off; at z -50
        // they come within range and turn on.
        Assert.False(tree.enabled);
        Assert.False(smoke.isPlaying);
        Place(0f, 0f, -50f);
        Host.Run(1);
        Assert.True(tree.enabled);
        Assert.True(smoke.isPlaying);
    }

    [Fact]
    public void BillboardsAndFollowers_face_the_players_way_and_keep_over_the_player()
    {
        NewGame();
        Player.transform.eulerAngles = new Vector3(0f, 30f, 0f);
        Place(10f, 2f, -70f);
        Host.Run(1);
        // The player faces 30 degrees, and the signpost turns to 210, which is 30 plus 180; the
        // map icon keeps the player's x and z and sits 10 above at y 12.
        Assert.Equal(210f, Find("Signpost").transform.eulerAngles.y, 2);
        Vector3 icon = Find("PlayerMapIcon").transform.position;
        Assert.Equal(10f, icon.x);
        Assert.Equal(12f, icon.y);
        Assert.Equal(-70f, icon.z);
    }

    [Fact]
    public void AlwaysOnParticlesAndFireLight_particles_restart_and_the_fire_wanders_between_its_intensities()
    {
        NewGame();
        ParticleSystem fire = Find("Campfire").GetComponent<ParticleSystem>();
        // A campfire stopped and cleared is playing again after one frame.
        fire.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        Host.Run(1);
        Assert.True(fire.isPlaying);
        Light light = Find("CampfireLight").GetComponent<Light>();
        // low starts at the top of the range and high at the bottom, so any reading moves them;
        // high greater than low shows the light varied within 4 to 6.
        float low = 6f;
        float high = 4f;
        for (int i = 0; i < 100; i++)
        {
            Host.Run(1);
            if (light.intensity < low) low = light.intensity;
            if (light.intensity > high) high = light.intensity;
        }
        Assert.InRange(low, 4f, 6f);
        Assert.InRange(high, 4f, 6f);
        Assert.True(high > low);
    }

    [Fact]
    public void ElbowPoses_set_the_elbow_rotation()
    {
        NewGame();
        SetAnimation arm = Find("StatueArm").GetComponent<SetAnimation>();
        // Each pose sets fixed Euler angles on the elbow: 260 y when bent negative, 300, 150, 300
        // when bent positive, and 0 y when reset.
        arm.BendElbowNeg();
        Assert.Equal(260f, arm.elbow.transform.eulerAngles.y, 2);
        arm.BendElbowPos();
        Assert.Equal(300f, arm.elbow.transform.eulerAngles.x, 2);
        Assert.Equal(150f, arm.elbow.transform.eulerAngles.y, 2);
        Assert.Equal(300f, arm.elbow.transform.eulerAngles.z, 2);
        arm.SetElbowToZero();
        Assert.Equal(0f, arm.elbow.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void TerrainTrees_become_objects_of_their_prototypes_and_the_terrain_keeps_none()
    {
        NewGame();
        // The terrain's tree list is emptied once its trees become prototype clones, which keep
        // their positions and scale; after a reload the pine is at x -10 again.
        Assert.Empty(Find("Terrain").GetComponent<Terrain>().terrainData.treeInstances);
        Transform pine = Find("Pine(Clone)").transform;
        Assert.Equal(-10f, pine.position.x);
        Assert.Equal(1.5f, pine.localScale.y);
        Assert.Equal(1.2f, pine.localScale.z);
        Assert.Equal(-20f, Find("Oak(Clone)").transform.position.x);
        SaveAndLoad();
        Assert.Equal(-10f, Find("Pine(Clone)").transform.position.x);
    }

    [Fact]
    public void MapIconNames_with_the_map_open_the_icon_under_the_mouse_is_printed()
    {
        NewGame();
        Reach("Redstone");
        // With the mouse at 960, 540 over the Redstone icon, opening the map prints a hit within
        // two frames; at x 1500 nothing is printed.
        Input.mousePosition = new Vector3(960f, 540f, 0f);
        Input.PressKey(KeyCode.M);
        Assert.Contains("hit Redstone Icon", Printed(() => Host.Run(2)));
        Input.mousePosition = new Vector3(1500f, 540f, 0f);
        Assert.DoesNotContain("hit", Printed(() => Host.Run(1)));
        // N closes the map and removes its camera from the scene.
        Input.PressKey(KeyCode.N);
        Host.Run(1);
        Assert.Null(Find("MapCamera"));
    }
}
