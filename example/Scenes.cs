// The host's part, which Unity does in the real game: the scenes that the scripts load by name, built with the
// game's own components and their fields wired as the scripts expect. Lines, places and quest texts are placeholders.
using System;
using BrokenVector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene the game loads by name, with its objects, components and wired fields. Races
/// and Classes drive both the toggles made in CharacterCreation and the group lookup in Choose. The
/// terrain data is made once and reused on each MainGame load.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order matters: CharacterCreation gives toggle i the name Races[i] for i from 0 to 9 and
    /// assigns the fields by index, so reordering this array changes which toggle each tog field
    /// holds.
    /// </summary>
    public static string[] Races = { "Human", "Dwarf", "High Elf", "Sea Elf", "Orc", "Bragasil", "Frostmere", "Aetherian", "Dethrian", "Goblin" };
    /// <summary>
    /// Classes fill toggles 10 to 15, so Classes[0] sits at index 10 and starts on. A seventh class
    /// would need the 16 in CharacterCreation raised.
    /// </summary>
    public static string[] Classes = { "Adventurer", "Barbarian", "Paladin", "Mage", "Sneak", "Archer" };

    // The terrain's data is an asset of the project: every load of MainGame uses the same one.
    static TerrainData land = Land();

    // Loads the scene and runs its first frame.
    public static void Open(string scene)
    {
        // The builder is set before LoadScene, so a load by name, here or from a script, ends up
        // in Build.
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene(scene);
        Host.Run(1);
    }

    /// <summary>
    /// Each name is matched exactly, case included. A name that matches none of the five builds
    /// nothing and leaves the scene empty.
    /// </summary>
    public static void Build(string scene)
    {
        if (scene == "MainMenu") MainMenu();
        if (scene == "CharacterCreation") CharacterCreation();
        if (scene == "Opening") Opening();
        if (scene == "MainGame") MainGame();
        if (scene == "Ending") Ending();
    }

    // A click on a toggle of a group: the others of its group go off.
    public static void Choose(string option)
    {
        // Any option not found in Races is taken as a class. Choose("Orc") finds "Orc" at index 4
        // of Races, so only the race toggles change. A name in neither array turns every class
        // toggle off.
        string[] group = Array.IndexOf(Races, option) >= 0 ? Races : Classes;
        // GameObject.Find looks each toggle up by its object name, so every name in the group must
        // exist as an active object. CharacterCreation names each toggle after its option, which
        // keeps this working. Exactly one toggle of the group ends on.
        foreach (string o in group) GameObject.Find(o).GetComponent<Toggle>().isOn = o == option;
    }

    static void MainMenu()
    {
        GameObject canvas = Obj("Canvas");
        MainMenuManager menu = Obj("MainMenuManager").AddComponent<MainMenuManager>();
        menu.startScreen = Label("StartScreen", canvas, "SOLRIVIA - Start");
        // The default screen starts inactive, so only the start screen shows when the menu loads.
        menu.defaultScreen = Hidden(Label("DefaultScreen", canvas, "New Game - Load Game - Exit"));
        // The load button is a child of the default screen, so it stays hidden as long as that
        // screen is hidden.
        menu.loadButton = Label("LoadButton", menu.defaultScreen, "Load Game");
        // The confirmation box is a sibling of the two screens and starts hidden.
        menu.areYouSure = Hidden(Label("AreYouSure", canvas, "Are you sure? The old save will be lost. Confirm - Cancel"));
    }

    static void CharacterCreation()
    {
        GameObject canvas = Obj("Canvas");
        CreateCharacter create = Obj("CreateCharacter").AddComponent<CreateCharacter>();
        // The name label starts empty and holds the name typed by the player.
        create.nameGetter = Label("NameText", canvas, "");
        // There are sixteen toggles, ten races followed by six classes, all in one array so a
        // single loop can build them.
        GameObject[] t = new GameObject[16];
        for (int i = 0; i < 16; i++)
        {
            // The label's object name and its text are the same string, which Choose relies on
            // when it finds the toggle. For i = 13 the code takes Classes[13 - 10] = Classes[3] =
            // "Mage".
            t[i] = Label(i < 10 ? Races[i] : Classes[i - 10], canvas, i < 10 ? Races[i] : Classes[i - 10]);
            // Only i = 0 (Human) and i = 10 (Adventurer) start on, so each group begins with one
            // choice made, as Choose expects.
            t[i].AddComponent<Toggle>().isOn = i == 0 || i == 10;
        }
        // The fields are taken from the array in order: 0 to 9 follow Races, 10 to 15 follow
        // Classes.
        create.togHuman = t[0];
        create.togDwarf = t[1];
        create.togHighElf = t[2];
        create.togSeaElf = t[3];
        create.togOrc = t[4];
        create.togBug = t[5];
        create.togFrost = t[6];
        create.togAngel = t[7];
        create.togDemon = t[8];
        create.togGoblin = t[9];
        create.togAdv = t[10];
        create.togBar = t[11];
        create.togPal = t[12];
        create.togMage = t[13];
        create.togSnk = t[14];
        create.togArch = t[15];
    }

    // Nothing in the scripts loads MainGame after Opening but MainMenuManager.LoadGameClick: it is the Continue button.
    static void Opening()
    {
        Label("OpeningText", Obj("Canvas"), "Shipwrecked on Island Mire, you wake in a cave. Continue");
        // This second MainMenuManager has none of the screen fields that MainMenu wires up.
        Obj("ContinueButton").AddComponent<MainMenuManager>();
    }

    static void Ending()
    {
        Label("EndingText", Obj("Canvas"), "The Amulet is safe. Live long, Sealbearer! Press W.");
        // EndingControl sits on its own object. The text only tells the player which key to press.
        Obj("EndingControl").AddComponent<EndingControl>();
    }

    static void MainGame()
    {
        // The player's rig
        GameObject player = Obj("PLAYER");
        // Other scripts find the player by the "Player" tag.
        player.tag = "Player";
        // The player's collider lets triggers such as the bed and the door detect it.
        player.AddComponent<Collider>();
        PlayerScript ps = player.AddComponent<PlayerScript>();
        InventoryScript inv = player.AddComponent<InventoryScript>();
        QuestOperator quests = player.AddComponent<QuestOperator>();
        DialogueScriptOperator talk = player.AddComponent<DialogueScriptOperator>();
        RunTutorial tutorial = player.AddComponent<RunTutorial>();
        // The model is a child of the player, so it follows the rig. Its Animator and
        // AnimationControlScript live on the model, not on the player root.
        GameObject body = Obj("PlayerModel", player);
        body.AddComponent<Animator>();
        body.AddComponent<AnimationControlScript>();

        // Untagged: the scripts find it by its name; Camera.main is the map camera while the map is shown.
        GameObject cam = Obj("Main Camera", player, 0f, 0.8f, 0f);
        cam.AddComponent<Camera>();
        AttackScript attack = cam.AddComponent<AttackScript>();
        // There are six slots, one for each frame that Weapon builds for every weapon.
        attack.weaponFrame = new GameObject[6];
        // The arguments after the tag are pow and the critical-chance modifier. Steel Sword gets
        // pow 1 and crit 5 on all six of its frames.
        attack.steelSword = Weapon(cam, "Steel Sword", "M1H", 1, 5);
        attack.steelAxe = Weapon(cam, "Steel Axe", "M2H", 3, 7);
        attack.steelHammer = Weapon(cam, "Steel Hammer", "M2H", 3, 5);
        attack.steelSpear = Weapon(cam, "Steel Spear", "M1H", 1, 7);
        attack.steelMace = Weapon(cam, "Steel Mace", "M2H", 2, 5);
        attack.mithrilHammer = Weapon(cam, "Mithril Hammer", "M2H", 6, 8);
        attack.mithrilMace = Weapon(cam, "Mithril Mace", "M2H", 5, 8);
        attack.mithrilSpear = Weapon(cam, "Mithril Spear", "M1H", 4, 10);
        attack.mithrilSword = Weapon(cam, "Mithril Sword", "M1H", 4, 8);
        attack.cobaltSpear = Weapon(cam, "Cobalt Spear", "M1H", 2, 8);
        attack.bow = Weapon(cam, "Bow", "M1H", 2, 10);
        // Only the bow's second frame gets a Rigidbody and DestroySelf, the same pair that every
        // spell carries.
        attack.bow[1].AddComponent<Rigidbody>();
        attack.bow[1].AddComponent<DestroySelf>();
        attack.cobaltSword = Weapon(cam, "Cobalt Sword", "M1H", 2, 6);
        attack.swordOfSouls = Weapon(cam, "Sword of Souls", "M1H", 7, 25);
        attack.cobaltAxe = Weapon(cam, "Cobalt Axe", "M2H", 3, 8);
        attack.whip = Weapon(cam, "Whip", "M1H", 3, 15);
        // The number is each spell's pow. Dark has the highest at 6 and Fireball and Freeze the
        // lowest at 2.
        attack.fireBall = Spell(cam, "Fireball", 2);
        attack.lightMagic = Spell(cam, "Light", 4);
        attack.shock = Spell(cam, "Shock", 3);
        attack.freeze = Spell(cam, "Freeze", 2);
        attack.dark = Spell(cam, "Dark", 6);

        // The inventory holds the same camera object as AttackScript and PlayerScript.
        inv.cam = cam;
        // The five inventory arrays run in parallel and all have 20 entries, one for each slot
        // numbered 1 to 20 in the pause menu.
        inv.items = new int[20];
        inv.itemsName = new string[20];
        inv.itemsEnch = new int[20];
        inv.itemsEnchPt = new int[20];
        inv.itemsValue = new int[20];
        // The five glows are children of the camera, so they stay in view, and all start hidden.
        inv.fireVis = Hidden(Obj("FireGlow", cam));
        inv.iceVis = Hidden(Obj("IceGlow", cam));
        inv.darkVis = Hidden(Obj("DarkGlow", cam));
        inv.waterVis = Hidden(Obj("WaterGlow", cam));
        inv.lightningVis = Hidden(Obj("LightningGlow", cam));

        ps.mainCam = cam;
        // Two vertical offsets of 0.5 and 1.1 differ only in y.
        ps.shortRace = new Vector3(0f, 0.5f, 0f);
        ps.tallRace = new Vector3(0f, 1.1f, 0f);
        ps.snowSystem = Hidden(Particles("Snow", player));
        ps.blizzard = Hidden(Particles("Blizzard", player));
        ps.rain = Hidden(Particles("Rain", player));
        ps.basicAudio = Obj("WindAudio", player);
        ps.basicAudio.AddComponent<AudioSource>();
        ps.rainAudio = Obj("RainAudio", player);
        ps.rainAudio.AddComponent<AudioSource>();
        // The array is empty rather than null: this scene has no levers.
        ps.levers = new GameObject[0];

        // The HUD
        GameObject hud = Obj("HUD");
        // Each bar is a bare RectTransform made by Bar, with no graphic. HP, MP and SP each get a
        // current bar and a max bar.
        ps.hpBar = Bar("HpBar", hud);
        ps.maxHpBar = Bar("MaxHpBar", hud);
        ps.mpBar = Bar("MpBar", hud);
        ps.maxMpBar = Bar("MaxMpBar", hud);
        ps.spBar = Bar("SpBar", hud);
        ps.maxSpBar = Bar("MaxSpBar", hud);
        ps.hpText = Label("HpText", hud, "");
        ps.mpText = Label("MpText", hud, "");
        ps.spText = Label("SpText", hud, "");
        ps.raceText = Label("RaceText", hud, "");
        ps.nameDisplay = Label("NameText", hud, "");
        inv.disGold = Label("GoldText", hud, "");
        inv.disArmor = Label("DefenseText", hud, "");
        // The enemy name label starts with a single space instead of empty text. Its NameDisplay
        // gets the separate EnemyNameBack object on the HUD as its background.
        Label("EnemyNameDisplay", hud, " ").AddComponent<NameDisplay>().back = Obj("EnemyNameBack", hud);
        Obj("CompassNeedle", hud).AddComponent<CompassNeedleScript>();
        tutorial.tutorialText = Label("TutorialText", hud, " ");
        tutorial.background = Hidden(Obj("TutorialBackground", hud));
        // There are four tutorial lines and four markers below, in the same order: movement,
        // attack, interaction, stats.
        tutorial.useText = new string[] { "W and S walk, A and D turn.", "Swing your weapon with the attack keys.", "Press Z near someone to talk.", "Press P to see your stats." };
        // These markers have no parent, so the coordinates are world positions. The first has the
        // x and y of Veri's spot, about 6 units further along z.
        tutorial.baseControlMarker = Obj("BaseControlMarker", null, -24.758f, -18.77f, -212.235f);
        tutorial.attackMarker = Obj("AttackMarker", null, -35f, -18.77f, -212f);
        tutorial.interactMarker = Obj("InteractMarker", null, -45f, -18.77f, -212f);
        tutorial.statsMarker = Obj("StatsMarker", null, -55f, -18.77f, -212f);

        // Dialogue and shop boxes
        talk.dialogueBox = Hidden(Obj("DialogueBox", hud));
        talk.playerOption1text = Label("PlayerOption1", talk.dialogueBox, "");
        talk.playerOption2text = Label("PlayerOption2", talk.dialogueBox, "");
        talk.playerOption3text = Label("PlayerOption3", talk.dialogueBox, "");
        talk.playerOption4text = Label("PlayerOption4", talk.dialogueBox, "");
        talk.playerOption5text = Label("PlayerOption5", talk.dialogueBox, "");
        talk.playerOption6text = Label("PlayerOption6", talk.dialogueBox, "");
        talk.NPCtext = Label("NPCText", talk.dialogueBox, "");
        talk.sellBox = Hidden(Obj("SellBox", hud));
        talk.buyBox = Hidden(Obj("BuyBox", hud));
        // The value modifier text sits on the HUD, not in a box, so it needs its own Hidden.
        talk.valueModText = Hidden(Label("ValueModText", hud, ""));
        // Sell slots are numbered 21 to 40, after the 20 inventory slots, so one slot number never
        // names two places.
        for (int i = 21; i <= 40; i++) Slot(i, talk.sellBox);

        // The pause menu, with the inventory, stats, quest log and map
        PauseGame pause = Obj("PauseGame").AddComponent<PauseGame>();
        pause.pauseMenu = Hidden(Obj("PauseMenu", hud));
        GameObject menu = pause.pauseMenu;
        // None of these stat labels is stored in a field, so code that fills them has to look them
        // up by these exact names.
        Label("LVTEXT", menu, "");
        Label("xpText", menu, "");
        Label("textSTR", menu, "");
        Label("textDexterity", menu, "");
        Label("textSPD", menu, "");
        Label("textPOW", menu, "");
        Label("textWillpower", menu, "");
        Label("textVitality", menu, "");
        Label("textLuck", menu, "");
        Label("inputForCom", menu, "");
        // The item list is a hidden fixed label of item values. A Gold Brick at 100 matches the
        // value each Chest gives.
        pause.itemList = Hidden(Label("ItemValueList", menu, "Gold Brick 100, Magic Dust 5, Potions 30, Rat Tail 3, Shark Tooth 10, Skull 20, Ingot 25"));
        pause.pgTwo = Hidden(Obj("InventoryPageTwo", menu));
        // Slots 1 to 10 go on the first page and 11 to 20 on the hidden second page. For i = 11
        // the parent is pgTwo.
        for (int i = 1; i <= 20; i++) Slot(i, i <= 10 ? menu : pause.pgTwo);
        // The map camera has no parent and hangs 150 units up, at the same height the Placer is
        // given below.
        pause.arialCam = Hidden(Obj("MapCamera", null, 0f, 150f, 0f));
        // While this camera is active it carries the MainCamera tag, which is why Camera.main
        // points at it then.
        pause.arialCam.tag = "MainCamera";
        // A 90 degree pitch makes the camera look straight down on the island.
        pause.arialCam.transform.eulerAngles = new Vector3(90f, 0f, 0f);
        pause.arialCam.AddComponent<Camera>();
        Placer mapPlacer = pause.arialCam.AddComponent<Placer>();
        mapPlacer.player = player;
        mapPlacer.setHeight = 150f;
        // After the Placer, so that the namer's ray starts over the player on the map's first frame.
        pause.arialCam.AddComponent<MapIconNamer>();
        // This icon's Placer follows the same player but is flagged to stay above them rather than
        // at a set height.
        Placer iconPlacer = Obj("PlayerMapIcon").AddComponent<Placer>();
        iconPlacer.player = player;
        iconPlacer.wantAbovePlayer = true;
        // Over their places, within the 100 of MapIconNamer's ray from the map camera.
        Icon("Redstone Icon", 0f, 60f, -55f);
        Icon("Stonemire Icon", 700f, 60f, -495f);
        Obj("Redstone", null, 0f, 0f, -55f);
        Obj("Stonemire", null, 700f, 0f, -495f);

        // The quest log and its view are children of the pause menu and start hidden even when the
        // menu opens.
        quests.questLogObject = Hidden(Obj("QuestLog", menu));
        quests.questLogViewObject = Hidden(Obj("QuestLogView", menu));
        quests.questLogTextObject = Label("QuestLogText", quests.questLogViewObject, "");
        // Each quest has a hidden button in the log, titled by its label text, and an array of
        // stage texts from Stages.
        quests.questVeriGhostButton = Button("Veri's Ghoul", quests.questLogObject);
        quests.questVeriGhostText = Stages("Veri's Ghoul", 4);
        quests.questGarinStaffButton = Button("Garin's Staff", quests.questLogObject);
        quests.questGarinStaffText = Stages("Garin's Staff", 4);
        quests.questHjaalRubyButton = Button("Hjaal's Ruby", quests.questLogObject);
        quests.questHjaalRubyText = Stages("Hjaal's Ruby", 4);
        quests.questTheTempleButton = Button("The Temple", quests.questLogObject);
        // The Temple has the most stages, 11, giving "The Temple: stage 1" through "The Temple:
        // stage 11".
        quests.questTheTempleText = Stages("The Temple", 11);
        quests.questMorjSwordButton = Button("Morj's Sword", quests.questLogObject);
        quests.questMorjSwordText = Stages("Morj's Sword", 4);
        quests.questFireButton = Button("True Ice", quests.questLogObject);
        quests.questFireText = Stages("True Ice", 4);
        quests.questDarkfallButton = Button("Darkfall", quests.questLogObject);
        // Darkfall has one stage, so its array holds only "Darkfall: stage 1".
        quests.questDarkfallText = Stages("Darkfall", 1);
        quests.stubNecroArmorButton = Button("Necro Armour", quests.questLogObject);
        quests.stubNecroArmorText = Stages("Necro Armour", 3);
        quests.questAlchemyButton = Button("Magic Dust", quests.questLogObject);
        quests.questAlchemyText = Stages("Magic Dust", 3);
        quests.questKrakenButton = Button("The Kraken", quests.questLogObject);
        quests.questKrakenText = Stages("The Kraken", 5);

        // Sun, sky and water
        DayNightCycle day = Obj("SUN").AddComponent<DayNightCycle>();
        day.player = player;
        // The light is a child of the SUN object, so turning that object also turns the light.
        day.light = Obj("SunLight", day.gameObject);
        day.light.AddComponent<Light>();
        // The sky and water materials are plain named materials made by Mat, told apart only by
        // name.
        day.normalSky = Mat("Normal Sky");
        day.fireSky = Mat("Fire Sky");
        day.iceSky = Mat("Ice Sky");
        day.dayWaterMat = Mat("Day Water");
        day.nightWaterMat = Mat("Night Water");
        // The water lies 1 unit below ground level.
        day.water = Obj("Water", null, 0f, -1f, 0f);
        day.water.AddComponent<MeshRenderer>();

        // The enemies the spawners choose from
        GameObject prefabs = Hidden(Obj("Prefabs"));
        // The spawner's number is the location passed in; this one is 3. Only this first spawner
        // is given the full list of enemies.
        NPC_Runner runner = Spawner(" (1)", player, 150f, 0f, -150f, 3);
        // Enemy takes hp, pow, xp, gold, loot, loot name and the ranger flag in that order. The
        // rat has 5 hp, hits for 2, gives 3 xp and 2 gold and may drop a Rat Tail.
        runner.rat = Enemy("Rat", prefabs, 0f, 0f, 0f, 5, 2, 3, 2, 6, "Rat Tail", false).gameObject;
        runner.wolf = Enemy("Wolf", prefabs, 0f, 0f, 0f, 10, 3, 5, 3, 8, "Skull", false).gameObject;
        runner.skeleton = Enemy("Skeleton", prefabs, 0f, 0f, 0f, 15, 4, 8, 5, 8, "Skull", true).gameObject;
        runner.vampire = Enemy("Vampire", prefabs, 0f, 0f, 0f, 25, 6, 15, 10, 8, "Skull", false).gameObject;
        runner.ghost = Enemy("Ghost", prefabs, 0f, 0f, 0f, 20, 5, 12, 8, 8, "Skull", false).gameObject;
        // The orc is kept in a variable so that its resistEnch and weakEnch can be set before its
        // object goes into the runner.
        Enemy_Script orc = Enemy("Orc", prefabs, 0f, 0f, 0f, 30, 6, 15, 12, 9, "Ingot", false);
        orc.resistEnch = 9;
        orc.weakEnch = 8;
        runner.orc = orc.gameObject;
        Enemy_Script yeti = Enemy("Yeti", prefabs, 0f, 0f, 0f, 50, 8, 25, 20, 8, "Skull", false);
        yeti.resistEnch = 2;
        yeti.weakEnch = 1;
        runner.yeti = yeti.gameObject;
        runner.rogueKnight = Enemy("Rogue Knight", prefabs, 0f, 0f, 0f, 40, 8, 20, 25, 9, "Ingot", false).gameObject;
        // The ice and fire elementals share every stat and swap their resist and weak values: 2
        // and 1 against 1 and 2.
        Enemy_Script ice = Enemy("Ice Elemental", prefabs, 0f, 0f, 0f, 35, 7, 20, 15, 8, "Skull", true);
        ice.resistEnch = 2;
        ice.weakEnch = 1;
        runner.iceElemental = ice.gameObject;
        Enemy_Script fire = Enemy("Fire Elemental", prefabs, 0f, 0f, 0f, 35, 7, 20, 15, 8, "Skull", true);
        fire.resistEnch = 1;
        fire.weakEnch = 2;
        runner.fireElemental = fire.gameObject;
        runner.vampLord = Enemy("Vampire Lord", prefabs, 0f, 0f, 0f, 100, 12, 80, 100, 10, "Mithril Ingot", false).gameObject;
        runner.caveDragon = Enemy("Cave Dragon", prefabs, 0f, 0f, 0f, 150, 15, 100, 150, 10, "Mithril Ingot", false).gameObject;
        runner.dragonling = Enemy("Dragonling", prefabs, 0f, 0f, 0f, 40, 8, 25, 20, 8, "Skull", false).gameObject;
        runner.ironGolem = Enemy("Iron Golem", prefabs, 0f, 0f, 0f, 120, 12, 90, 60, 9, "Ingot", false).gameObject;
        runner.faraKnight = Enemy("Fara Knight", prefabs, 0f, 0f, 0f, 80, 12, 60, 80, 9, "Ingot", false).gameObject;
        runner.cryptKeeper = Enemy("Crypt Keeper", prefabs, 0f, 0f, 0f, 60, 10, 40, 40, 8, "Skull", false).gameObject;
        runner.fishMan = Enemy("Fish Man", prefabs, 0f, 0f, 0f, 20, 5, 10, 8, 7, "Shark Tooth", false).gameObject;
        runner.lifeElemental = Enemy("Life Elemental", prefabs, 0f, 0f, 0f, 60, 9, 40, 30, 2, "Magic Dust", true).gameObject;
        // The second and third spawners each get one enemy. They reuse the same prefab objects as
        // the first spawner instead of new copies.
        Spawner(" (2)", player, 160f, 0f, -150f, 10).rat = runner.rat;
        Spawner(" (3)", player, 170f, 0f, -150f, 13).lifeElemental = runner.lifeElemental;

        // Quest givers
        QuestVeriGhost veri = Npc("Veri", player, -24.758f, -18.77f, -206f, 1, 4, "Can I help you?", "A g-ghoul haunts the graveyard west of here. Banish it!").AddComponent<QuestVeriGhost>();
        veri.gate = Obj("GraveyardGate", null, -60f, 0f, -120f);
        // The ghoul has no parent, so it is placed in the world rather than under the hidden
        // prefabs, and starts active.
        veri.ghostBoss = Enemy("Ghoul", null, -150f, 0f, -120f, 40, 6, 30, 20, 8, "Skull", false).gameObject;

        QuestGarinStaff garin = Npc("Garin", player, 0f, 0f, -60f, 2, 4, "Can I help you?", "Fetch my staff from Red Man Crypt, north east of here.").AddComponent<QuestGarinStaff>();
        garin.gate = Obj("CryptGate", null, 290f, 0f, 90f);
        garin.staff = Obj("GarinStaff", null, 300f, 0f, 100f);

        QuestHjaalRuby hjaal = Npc("Hjaal", player, 10f, 0f, -60f, 3, 4, "Can I help you?", "I lost my ruby in the eastern wilds of Island Mire.").AddComponent<QuestHjaalRuby>();
        // The ruby starts hidden.
        hjaal.ruby = Hidden(Obj("HjaalRuby", null, 400f, 0f, -300f));

        // The tower is made before the temple NPCs because the leader needs it and the amulet is
        // built as its child.
        GameObject tower = Hidden(Obj("BlueFlameTower", null, 500f, 0f, 500f));
        // Two OoLQuestTheTemple components share quest number 4: the scout, flagged with isScout,
        // and the leader.
        OoLQuestTheTemple scout = Npc("OrderOfLightScout", player, 20f, 0f, -60f, 4, 4, "Who are you?", "A scout of the Order of Light. Our leader waits at the BLUE FORT.").AddComponent<OoLQuestTheTemple>();
        scout.isScout = true;
        scout.player = player;
        scout.gate1 = Obj("TempleGate1", null, 100f, 0f, 50f);
        scout.gate2 = Obj("TempleGate2", null, 100f, 0f, 60f);
        OoLQuestTheTemple leader = Npc("NPC-OrderOfLightLeader", player, 100f, 0f, 80f, 4, 4, "I was sent here.", "Then prove yourself. Bring me the vase beyond the north gate.").AddComponent<OoLQuestTheTemple>();
        leader.player = player;
        // The leader gets the same two gate objects as the scout, so both scripts act on one pair
        // of gates.
        leader.gate1 = scout.gate1;
        leader.gate2 = scout.gate2;
        leader.gate3 = Obj("TempleGate3", null, -290f, 0f, 750f);
        leader.vase = Hidden(Obj("TempleVase", null, 120f, 0f, 120f));
        // The three vampires are placed in the world and hidden, so they stay out of play until
        // shown.
        leader.vampire1 = Hidden(Enemy("Vampire", null, 20f, 0f, -120f, 25, 6, 15, 10, 8, "Skull", false).gameObject);
        leader.vampire2 = Hidden(Enemy("Vampire", null, 25f, 0f, -120f, 25, 6, 15, 10, 8, "Skull", false).gameObject);
        leader.vampire3 = Hidden(Enemy("Vampire", null, 30f, 0f, -120f, 25, 6, 15, 10, 8, "Skull", false).gameObject);
        leader.map = Obj("TempleKey", null, -300f, 0f, 760f);
        leader.tower = tower;
        // The amulet is a child of the hidden tower, 30 units above its base, so it stays inactive
        // while the tower is hidden.
        leader.amulet = Obj("Amulet", tower, 0f, 30f, 0f);

        QuestMorjSword morj = Npc("Morj", player, 30f, 0f, -60f, 5, 4, "Can I help you?", "My sword lies in the old town on the Isle of Morogar.").AddComponent<QuestMorjSword>();
        morj.sword = Hidden(Obj("MorjSword", null, 600f, 0f, 300f));

        QuestFire fireQuest = Npc("Ignir", player, 40f, 0f, -60f, 6, 4, "Can I help you?", "Bring me the True Ice from the ice dimension, mortal.").AddComponent<QuestFire>();
        fireQuest.player = player;
        fireQuest.gate = Obj("FireGate", null, 45f, 0f, -70f);
        fireQuest.trueIce = Obj("TrueIce", null, -2700f, 0f, 100f);

        QuestDarkfall darkfall = Npc("Darkfall Guard", player, 50f, 0f, -60f, 7, 4, "Can I help you?", "Find what waits in Darkfall Cave.").AddComponent<QuestDarkfall>();
        darkfall.gateOne = Obj("DarkfallGate1", null, -400f, 0f, -200f);
        darkfall.gateTwo = Obj("DarkfallGate2", null, -410f, 0f, -200f);
        darkfall.gateThree = Obj("DarkfallGate3", null, -420f, 0f, -200f);

        // The wanderer is built first, without a quest script, so the necromancer's component can
        // hold a reference to it.
        GameObject wanderer = Npc("Lone Wanderer", player, 200f, 0f, -200f, 8, 4, "Are you the wanderer?", "I am. The armour lies past the old trigger stone.");
        StubNecroArmor necro = Npc("Necromancer", player, 60f, 0f, -60f, 8, 4, "Can I help you?", "Find the lone wanderer; he knows where my armour is.").AddComponent<StubNecroArmor>();
        necro.loneWanderer = wanderer;
        necro.trigger = Obj("NecroArmorTrigger", null, 220f, 0f, -220f);
        // The wanderer carries its own StubNecroArmor, flagged isWanderer, and shares the
        // necromancer's trigger object.
        StubNecroArmor wanderNecro = wanderer.AddComponent<StubNecroArmor>();
        wanderNecro.isWanderer = true;
        wanderNecro.loneWanderer = wanderer;
        wanderNecro.trigger = necro.trigger;

        Npc("Alchemist", player, 70f, 0f, -60f, 9, 4, "Can I help you?", "Bring me some magic dust.").AddComponent<QuestAlchemyFetchQuest>();

        // With questOp 2 the Npc helper moves the room request up to the second player line.
        StubRentingRoomRedstone inn = Npc("Innkeeper", player, 80f, 0f, -60f, 10, 2, "I want to rent a room.", "Ten gold, the bed is yours for a while.").AddComponent<StubRentingRoomRedstone>();
        // The bed starts hidden. Its Collider and BedScript let it react when the player touches
        // it.
        inn.bedTrigger = Hidden(Obj("Bed", null, 85f, 0f, -65f));
        inn.bedTrigger.AddComponent<Collider>();
        inn.bedTrigger.AddComponent<BedScript>();

        QuestTheKraken krakenQuest = Npc("Harbour Master", player, 90f, 0f, -60f, 11, 4, "Can I help you?", "A Kraken keeps our ships in port. Slay it!").AddComponent<QuestTheKraken>();
        krakenQuest.bigKey = Obj("KrakenKey", null, -100f, 0f, -400f);
        krakenQuest.gates = Obj("KrakenGates", null, -110f, 0f, -410f);
        krakenQuest.entryMarker = Obj("KrakenEntry", null, -120f, -30f, -420f);
        // The Kraken starts hidden with a collider and its own AI. Its attack boxes are children,
        // so they go inactive with it.
        krakenQuest.kraken = Hidden(Obj("Kraken", null, -130f, -30f, -440f));
        krakenQuest.kraken.AddComponent<Collider>();
        KrakenAI kraken = krakenQuest.kraken.AddComponent<KrakenAI>();
        kraken.hp = 200;
        kraken.armAttack = new GameObject[4];
        // The arms are named KrakenArm1 to KrakenArm4 and hit for 10 each. The water attack hits
        // for 15.
        for (int i = 0; i < 4; i++) kraken.armAttack[i] = Attack("KrakenArm" + (i + 1), krakenQuest.kraken, 10);
        kraken.waterAttack = Attack("KrakenWater", krakenQuest.kraken, 15);

        // Shops and the ship
        DialogueForNPC shop = Npc("Shopkeeper", player, 0f, 0f, -80f, 0, 0, "What do you sell?", "Have a look.").GetComponent<DialogueForNPC>();
        shop.sellItemOp = 4;
        shop.valueMod = 10f;
        // ShopItem writes into the 20-long arrays that Npc allocated, so it only works after Npc.
        // Indices 0 to 3 are used here.
        ShopItem(shop, 0, 12, "Steel Axe", 0, 0, 35);
        ShopItem(shop, 1, -3, "Steel Plate Helm", 0, 0, 25);
        ShopItem(shop, 2, 3, "Health Potion", 12, 5, 30);
        ShopItem(shop, 3, 21, "Fire Bow", 1, 2, 120);
        DialogueForNPC store = Npc("General Store", player, 10f, 0f, -80f, 0, 0, "What do you sell?", "Potions, helms and swords.").GetComponent<DialogueForNPC>();
        store.buyGeneralItemsOp = 4;
        // The general store lists three item numbers directly instead of filling the item arrays.
        store.item1 = 3;
        store.item2 = -1;
        store.item3 = 11;
        DialogueForNPC captain = Npc("Captain Tyrone", player, 20f, 0f, -80f, 0, 0, "Take me to Stonemire.", "All aboard!").GetComponent<DialogueForNPC>();
        captain.shipOption = 4;
        // The port lies 5 units from the Stonemire object placed at (700, 0, -495).
        captain.portLocation = new Vector3(700f, 0f, -500f);

        // Chests, the moving merchant, portal and door
        Chest("Box1", player, 0f, 0f, -100f);
        Chest("Box2", player, 10f, 0f, -100f);
        MovingNPC merchant = Obj("Wandering Merchant").AddComponent<MovingNPC>();
        merchant.locations = new GameObject[] { Obj("MerchantStop1", null, 300f, 0f, -300f), Obj("MerchantStop2", null, 400f, 0f, -300f), Obj("MerchantStop3", null, 500f, 0f, -300f) };
        // locCount matches the three stops in the array.
        merchant.locCount = 3;
        merchant.timeLimit = 60f;
        // The merchant is the only moving NPC, so the limit is 1, equal to the array's length.
        ps.movingNPCs = new GameObject[] { merchant.gameObject };
        ps.movingNPCsLimit = 1;
        PortalScript portal = Obj("Portal", null, -50f, 0f, -100f).AddComponent<PortalScript>();
        portal.player = player;
        portal.limit = 5;
        // The portal entry is a hidden child of the portal.
        portal.entry = Hidden(Obj("PortalEntry", portal.gameObject));
        GameObject door = Obj("CryptDoor", null, 0f, 0f, -120f);
        door.AddComponent<Collider>();
        // The door's collider detects the player. The teleport point lies 20 units below ground
        // level.
        door.AddComponent<EnterDoorScript>().teleportationPoint = new Vector3(0f, -20f, -300f);

        // Small helpers
        GameObject tree = Obj("Tree", null, 0f, 0f, -40f);
        tree.AddComponent<MeshRenderer>();
        tree.AddComponent<LOD_Script>();
        // Smoke and the campfire come from Particles, which adds a ParticleSystem. The smoke's
        // LOD_Script is flagged isPart.
        Particles("ChimneySmoke", null).AddComponent<LOD_Script>().isPart = true;
        GameObject campfire = Particles("Campfire", null);
        // ForceParticles gets the ParticleSystem that Particles put on the same campfire object.
        campfire.AddComponent<ForceParticles>().parSyst = campfire.GetComponent<ParticleSystem>();
        Obj("CampfireLight", campfire).AddComponent<AnimatedFire>();
        Obj("Signpost", null, 5f, 0f, -50f).AddComponent<LOOKAT>();
        GameObject arm = Obj("StatueArm", null, -5f, 0f, -50f);
        // The elbow is a child of the arm, so it moves with it.
        arm.AddComponent<SetAnimation>().elbow = Obj("StatueElbow", arm);
        GameObject terrain = Obj("Terrain", null, -50f, 0f, -50f);
        // The order matters: Pine is prototype 0 and Oak prototype 1, matching the prototypeIndex
        // values in Land. Both sit under the hidden prefabs.
        terrain.AddComponent<TerrainTreeCreationSystem>().TreePrototypes = new GameObject[] { Obj("Pine", prefabs), Obj("Oak", prefabs) };
        // Every MainGame load points its terrain at the one static land object, so changes to it
        // carry over to the next load.
        terrain.GetComponent<Terrain>().terrainData = land;
    }

    // Trees stand at places from 0 to 1 across the terrain's size.
    static TerrainData Land()
    {
        TerrainData data = new TerrainData();
        // The terrain measures 80 by 80, with a height of 30.
        data.size = new Vector3(80f, 30f, 80f);
        // The first tree goes to 0.5 × 80 = 40 across and 0.25 × 80 = 20 deep, using prototype 0,
        // at 1.2 wide and 1.5 tall. The second goes to 0.375 × 80 = 30 across, using prototype 1.
        data.treeInstances = new TreeInstance[] { Tree(0.5f, 0f, 0.25f, 0, 1.2f, 1.5f), Tree(0.375f, 0f, 0.25f, 1, 1f, 0.8f) };
        return data;
    }

    /// <summary>
    /// With a parent, the coordinates are local to it. With a null parent, the object is a root and
    /// the coordinates are world positions.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        // Parenting is done with worldPositionStays false, and the local position is set after it,
        // so the given coordinates are taken relative to the parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The object is returned so the call can wrap a constructor. Anything parented under a hidden
    /// object is inactive too.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The label gets a RectTransform and a Text. The parent must not be null, since it is
    /// dereferenced with no check.
    /// </summary>
    static GameObject Label(string name, GameObject parent, string text)
    {
        GameObject go = new GameObject(name, typeof(RectTransform), typeof(Text));
        go.transform.SetParent(parent.transform, false);
        go.GetComponent<Text>().text = text;
        return go;
    }

    /// <summary>
    /// A bar is just a RectTransform under the parent, with no graphic of its own.
    /// </summary>
    static GameObject Bar(string name, GameObject parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// A button is a hidden label whose text is its own name.
    /// </summary>
    static GameObject Button(string name, GameObject parent)
    {
        return Hidden(Label(name, parent, name));
    }

    /// <summary>
    /// Stages are numbered from 1. A count of 0 gives an empty array.
    /// </summary>
    static string[] Stages(string quest, int count)
    {
        string[] texts = new string[count];
        for (int i = 0; i < count; i++) texts[i] = quest + ": stage " + (i + 1);
        return texts;
    }

    static Material Mat(string name)
    {
        Material m = new Material();
        m.name = name;
        return m;
    }

    static GameObject Particles(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    /// <summary>
    /// Each slot has an Image and an ImageManagement that knows its number, plus a tooltip child
    /// named "Slot" + n + "Tooltip" with a single space as text.
    /// </summary>
    static void Slot(int slot, GameObject parent)
    {
        GameObject go = new GameObject("Slot" + slot, typeof(RectTransform), typeof(Image));
        go.transform.SetParent(parent.transform, false);
        ImageManagement image = go.AddComponent<ImageManagement>();
        image.slot = slot;
        image.text = Label("Slot" + slot + "Tooltip", go, " ");
    }

    /// <summary>
    /// Icons have no parent. They are scaled up tenfold and given a collider.
    /// </summary>
    static void Icon(string name, float x, float y, float z)
    {
        GameObject icon = Obj(name, null, x, y, z);
        icon.transform.localScale = new Vector3(10f, 10f, 10f);
        icon.AddComponent<Collider>();
    }

    // Six frames: idle, then the swings AttackScript shows.
    static GameObject[] Weapon(GameObject cam, string name, string tag, int pow, int crit)
    {
        // All six frames are hidden and share one offset, scale, tag and set of stats, so they
        // differ only in the 0 to 5 suffix on their names.
        GameObject[] frames = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Frames sit right and below the camera, 0.6 units in front, so they follow the view.
            frames[i] = Hidden(Obj(name + " " + i, cam, 0.3f, -0.2f, 0.6f));
            frames[i].transform.localScale = new Vector3(0.1f, 0.1f, 0.8f);
            frames[i].tag = tag;
            frames[i].AddComponent<Collider>();
            WeaponStatScript stats = frames[i].AddComponent<WeaponStatScript>();
            stats.pow = pow;
            stats.critChanceMod = crit;
        }
        return frames;
    }

    /// <summary>
    /// A spell starts hidden 1 unit in front of the camera, with physics, a collider, pow, and
    /// DestroySelf.
    /// </summary>
    static GameObject Spell(GameObject cam, string name, int pow)
    {
        GameObject spell = Hidden(Obj(name, cam, 0f, 0f, 1f));
        spell.tag = "PH";
        spell.AddComponent<Collider>();
        spell.AddComponent<Rigidbody>();
        spell.AddComponent<WeaponStatScript>().pow = pow;
        spell.AddComponent<DestroySelf>();
        return spell;
    }

    static GameObject Attack(string name, GameObject parent, int pow)
    {
        // An attack box starts hidden 2 units in front of its parent and carries its damage in
        // EnemyAttackPowerHolder.
        GameObject box = Hidden(Obj(name, parent, 0f, 0f, 2f));
        box.tag = "enemyAttack";
        box.AddComponent<Collider>();
        box.AddComponent<EnemyAttackPowerHolder>().pow = pow;
        return box;
    }

    /// <summary>
    /// The parent may be null for enemies placed in the world, or the hidden prefabs object for
    /// templates the spawners choose from.
    /// </summary>
    static Enemy_Script Enemy(string name, GameObject parent, float x, float y, float z, int hp, int pow, int xp, int gold, int loot, string lootName, bool ranger)
    {
        GameObject e = Obj(name, parent, x, y, z);
        e.AddComponent<Rigidbody>();
        e.AddComponent<Collider>();
        Enemy_Script s = e.AddComponent<Enemy_Script>();
        s.name = name;
        s.hp = hp;
        s.xpGive = xp;
        s.goldGive = gold;
        // Movement, timing, range and drop settings are the same for every enemy. Only the values
        // passed in vary.
        s.speed = 2f;
        s.attackDelay = 0.5f;
        s.animationSpeed = 0.25f;
        s.maxRange = 2f;
        s.isRanger = ranger;
        s.loot = loot;
        s.itemName = lootName;
        s.itemValue = 10;
        s.itemChance = 25f;
        // The idle pose starts shown and the two move and two attack poses start hidden.
        s.idle = Obj("Idle", e);
        s.move1 = Hidden(Obj("Move1", e));
        s.move2 = Hidden(Obj("Move2", e));
        s.attack1 = Hidden(Obj("Attack1", e));
        s.attack2 = Hidden(Obj("Attack2", e));
        s.attackBox = Attack("AttackBox", e, pow);
        // Only rangers get a projectile. Its DestroySelf is flagged as an enemy projectile and
        // points back to the enemy that fires it.
        if (ranger)
        {
            s.projectile = Attack("Projectile", e, pow);
            s.projectile.AddComponent<Rigidbody>();
            DestroySelf d = s.projectile.AddComponent<DestroySelf>();
            d.isEnemyProj = true;
            d.parent = e;
        }
        return s;
    }

    static NPC_Runner Spawner(string name, GameObject player, float x, float y, float z, int location)
    {
        // The spawner is a root object placed at the given world position. Its name is the given
        // suffix alone.
        NPC_Runner runner = Obj(name, null, x, y, z).AddComponent<NPC_Runner>();
        runner.player = player;
        runner.location = location;
        return runner;
    }

    // Six lines for the player and seven answers; the quest's offer is the fourth.
    static GameObject Npc(string name, GameObject player, float x, float y, float z, int questID, int questOp, string ask, string offer)
    {
        GameObject npc = Obj(name, null, x, y, z);
        DialogueForNPC d = npc.AddComponent<DialogueForNPC>();
        d.player = player;
        d.model = Obj(name + " Model", npc);
        d.questID = questID;
        d.questOp = questOp;
        d.playerDialogue = new string[] { "Hello.", "How are you?", "What is this place?", ask, "Any news?", "Goodbye." };
        d.npcDialogue = new string[] { "Greetings, traveller.", "Hello.", "Well enough.", "This is Island Mire.", offer, "Nothing new.", "Farewell." };
        if (questOp == 2)
        {
            d.playerDialogue[1] = ask;
            d.npcDialogue[2] = offer;
        }
        // Every NPC gets empty 20-entry item arrays, which ShopItem later fills.
        d.items = new int[20];
        d.itemsName = new string[20];
        d.itemsEnch = new int[20];
        d.itemsEnchPt = new int[20];
        d.itemsValue = new int[20];
        return npc;
    }

    /// <summary>
    /// Index i must be between 0 and 19, within the arrays Npc allocates.
    /// </summary>
    static void ShopItem(DialogueForNPC shop, int i, int item, string name, int ench, int enchPt, int value)
    {
        shop.items[i] = item;
        shop.itemsName[i] = name;
        shop.itemsEnch[i] = ench;
        shop.itemsEnchPt[i] = enchPt;
        shop.itemsValue[i] = value;
    }

    static void Chest(string name, GameObject player, float x, float y, float z)
    {
        GameObject box = Obj(name, null, x, y, z);
        LootChestScript chest = box.AddComponent<LootChestScript>();
        chest.player = player;
        // The closed lid shows and the open lid is hidden. Each chest holds a Gold Brick worth
        // 100.
        chest.lidOpen = Hidden(Obj("LidOpen", box));
        chest.lidClosed = Obj("LidClosed", box);
        chest.itemName = "Gold Brick";
        chest.lootValue = 100;
    }

    /// <summary>
    /// Position is given in 0 to 1 fractions of the terrain's size, and the prototype is an index
    /// into TreePrototypes.
    /// </summary>
    static TreeInstance Tree(float x, float y, float z, int prototype, float width, float height)
    {
        TreeInstance tree = new TreeInstance();
        tree.position = new Vector3(x, y, z);
        tree.prototypeIndex = prototype;
        tree.widthScale = width;
        tree.heightScale = height;
        return tree;
    }
}
