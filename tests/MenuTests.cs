/*
 * Exercises the title flow: how the main menu switches between its screens, what CharacterCreation
 * writes to PlayerPrefs when it is confirmed, and the step from Opening into MainGame. Each test
 * works the menu or creation components directly and then reads Scene, PlayerPrefs or Host.quit. A
 * scene change requested by a click shows only after Host.Run, so the tests run a frame before
 * they check Scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void MainMenu_screens_follow_the_buttons_and_New_Game_opens_character_creation()
    {
        Scenes.Open("MainMenu");
        MainMenuManager menu = Find("MainMenuManager").GetComponent<MainMenuManager>();
        // The Game constructor gives each test an empty PlayerPrefs file, so there is no save and
        // the Load Game button stays hidden.
        Assert.False(menu.loadButton.activeSelf);
        menu.StartMenuClick();
        Assert.False(menu.startScreen.activeSelf);
        Assert.True(menu.defaultScreen.activeSelf);
        // Start Game first asks for confirmation; Cancel must return to the default screen and
        // hide the prompt, and only Confirm followed by a frame opens CharacterCreation.
        menu.StartGameClick();
        Assert.True(menu.areYouSure.activeSelf);
        menu.Cancel();
        Assert.True(menu.defaultScreen.activeSelf);
        Assert.False(menu.areYouSure.activeSelf);
        menu.StartGameClick();
        menu.Confirm();
        Host.Run(1);
        Assert.Equal("CharacterCreation", Scene);
    }

    [Fact]
    public void MainMenu_with_a_save_shows_Load_Game_which_loads_the_game_and_Exit_quits()
    {
        NewGame();
        // Saving and exiting leaves a save behind, which makes Load Game visible on the main menu.
        Player.Exit();
        Host.Run(1);
        MainMenuManager menu = Find("MainMenuManager").GetComponent<MainMenuManager>();
        Assert.True(menu.loadButton.activeSelf);
        menu.LoadGameClick();
        Host.Run(1);
        Assert.Equal("MainGame", Scene);
        Find("PLAYER").GetComponent<PlayerScript>().Exit();
        Host.Run(1);
        // Exit from the main menu is expected to set Host.quit instead of changing scene.
        Find("MainMenuManager").GetComponent<MainMenuManager>().Exit();
        Assert.True(Host.quit);
    }

    [Fact]
    public void CharacterCreation_confirm_writes_the_starting_save_over_the_old_one_and_opens_Opening()
    {
        // A leftover value from an earlier save; after Confirm, gold must read 0, which shows that
        // the starting save replaces the old one key by key.
        PlayerPrefs.SetInt("gold", 500);
        Scenes.Open("CharacterCreation");
        Find("NameText").GetComponent<UnityEngine.UI.Text>().text = "Borin";
        Scenes.Choose("Dwarf");
        Scenes.Choose("Barbarian");
        Find("CreateCharacter").GetComponent<CreateCharacter>().Confirm();
        Host.Run(1);
        Assert.Equal("Opening", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("gold"));
        Assert.Equal("Borin", PlayerPrefs.GetString("playerName"));
        // For a Dwarf Barbarian, race is stored as 1 and the stats below are the fixed starting
        // values; hp and maxHp both start at 16, and mp and sp both start at 11.
        Assert.Equal(1, PlayerPrefs.GetInt("race"));
        Assert.Equal(7, PlayerPrefs.GetInt("str"));
        Assert.Equal(2, PlayerPrefs.GetInt("dex"));
        Assert.Equal(6, PlayerPrefs.GetInt("vit"));
        Assert.Equal(16, PlayerPrefs.GetInt("hp"));
        Assert.Equal(16, PlayerPrefs.GetInt("maxHp"));
        Assert.Equal(11, PlayerPrefs.GetInt("mp"));
        Assert.Equal(11, PlayerPrefs.GetInt("sp"));
        Assert.Equal(3, PlayerPrefs.GetInt("weaponEquipID"));
        Assert.Equal("Sledgehammer", PlayerPrefs.GetString("weaponName"));
        Assert.Equal(3, PlayerPrefs.GetInt("helm"));
        Assert.Equal(0, PlayerPrefs.GetInt("spellID"));
        Assert.Equal(8, PlayerPrefs.GetInt("lootBox3"));
        Assert.Equal(1, PlayerPrefs.GetInt("quest4progress"));
        // A new save starts the sun at 30 and sets newGame to 1; the DayAndNight test reads 30.02
        // from this starting value after a few frames.
        Assert.Equal(30f, PlayerPrefs.GetFloat("timeRot"));
        Assert.Equal(1, PlayerPrefs.GetInt("newGame"));
    }

    [Fact]
    public void CharacterCreation_the_sneak_and_the_archer_start_with_a_named_weapon_of_value()
    {
        Scenes.Open("CharacterCreation");
        // No name is typed and no race is chosen, and the asserts come without Host.Run, so
        // Confirm writes the save immediately; reopening the scene gives a fresh creation screen
        // for the Archer.
        Scenes.Choose("Sneak");
        Find("CreateCharacter").GetComponent<CreateCharacter>().Confirm();
        Assert.Equal("Steel Spear", PlayerPrefs.GetString("weaponName"));
        Assert.Equal(30, PlayerPrefs.GetInt("weaponValue"));
        Assert.Equal("Leather Shirt", PlayerPrefs.GetString("chestPlateName"));
        Scenes.Open("CharacterCreation");
        Scenes.Choose("Archer");
        Find("CreateCharacter").GetComponent<CreateCharacter>().Confirm();
        Assert.Equal("Old Bow", PlayerPrefs.GetString("weaponName"));
        Assert.Equal(35, PlayerPrefs.GetInt("weaponValue"));
    }

    [Fact]
    public void OpeningToGame_Continue_loads_MainGame()
    {
        NewGame();
        // Aria is the name NewGame types into creation, so the HUD shows the saved name after
        // loading.
        Assert.Equal("MainGame", Scene);
        Assert.Equal("Aria", Text("NameText"));
    }
}
