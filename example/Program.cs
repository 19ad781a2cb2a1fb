// Plays Solrivia from the main menu as a player would, and prints what the screen shows.
// dotnet run --project example [name] [race] [class]
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Name, race and class are read by position, so a race or class can only be given after
        // the ones before it; any that are missing fall back to the defaults.
        string name = args.Length > 0 ? args[0] : "Aria";
        string race = args.Length > 1 ? args[1] : "Human";
        string job = args.Length > 2 ? args[2] : "Adventurer";

        Scenes.Open("MainMenu");
        MainMenuManager menu = GameObject.Find("MainMenuManager").GetComponent<MainMenuManager>();
        Console.WriteLine("[Main menu] " + Show("StartScreen"));
        // The start-menu click comes before the new-game click here, and the confirmation dialog
        // is read between the new-game click and Confirm.
        menu.StartMenuClick();
        menu.StartGameClick();
        Console.WriteLine("[New Game] " + Show("AreYouSure"));
        menu.Confirm();
        // Host.Run first loads any scene that was requested, then sends Awake, Start and Update in
        // the same frame, so the second frame gives the new objects one more Update.
        Host.Run(2);

        Console.WriteLine("[Character creation] name " + name + ", race " + race + ", class " + job);
        GameObject.Find("NameText").GetComponent<Text>().text = name;
        Scenes.Choose(race);
        Scenes.Choose(job);
        GameObject.Find("CreateCharacter").GetComponent<CreateCharacter>().Confirm();
        Host.Run(1);
        Console.WriteLine("[Opening] " + Show("OpeningText"));
        GameObject.Find("ContinueButton").GetComponent<MainMenuManager>().LoadGameClick();
        Host.Run(2);

        Hud();
        Console.WriteLine("[Tutorial] " + Show("TutorialText"));
        Transform player = GameObject.Find("PLAYER").transform;
        Transform veri = GameObject.Find("Veri").transform;
        Input.SetAxis("Vertical", 1f);
        while (Vector3.Distance(player.position, veri.position) > 1.5f) Host.Run(1);
        Input.SetAxis("Vertical", 0f);
        Host.Run(15);
        // Host.Run clears the pressed keys at the end of each frame, so this press is seen only by
        // the Updates of the one frame that follows.
        Input.PressKey(KeyCode.Z);
        Host.Run(1);
        Console.WriteLine("[Talking to Veri] " + Show("NPCText"));
        for (int i = 1; i <= 6; i++) Console.WriteLine("  " + i + ". " + Show("PlayerOption" + i));
        // After the fourth option is picked, the option and NPC lines are read again, so they show
        // the text that came after the choice.
        player.GetComponent<DialogueScriptOperator>().Option4();
        Console.WriteLine("  > " + Show("PlayerOption4"));
        Console.WriteLine("  Veri: " + Show("NPCText"));
        Host.Run(1);
        Console.WriteLine("[Quest] Veri's ghoul at stage " + player.GetComponent<QuestOperator>().quest1progress);

        Input.PressKey(KeyCode.P);
        Host.Run(1);
        Console.WriteLine("[Paused] " + Show("LVTEXT") + ", " + Show("xpText") + ", " + Show("textSTR") + ", " + Show("textDexterity") + ", " + Show("textSPD")
            + ", " + Show("textPOW") + ", " + Show("textWillpower") + ", " + Show("textVitality") + ", " + Show("textLuck"));
        Console.WriteLine("[Save & Exit]");
        player.GetComponent<PlayerScript>().Exit();
        Host.Run(1);

        // Every scene load that Host.Run performs removes all objects, so the menu is looked up
        // again instead of reusing the earlier reference.
        menu = GameObject.Find("MainMenuManager").GetComponent<MainMenuManager>();
        menu.StartMenuClick();
        Console.WriteLine("[Main menu] " + Show("DefaultScreen"));
        menu.LoadGameClick();
        Host.Run(2);
        Hud();
        // This is read again after the saved game is loaded, so it can be compared with the stage
        // printed before Save & Exit.
        Console.WriteLine("[Quest] Veri's ghoul at stage " + GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest1progress);
        GameObject.Find("PLAYER").GetComponent<PlayerScript>().Exit();
        Host.Run(1);
        GameObject.Find("MainMenuManager").GetComponent<MainMenuManager>().Exit();
        Console.WriteLine("[Exit] saved for next time");
    }

    static string Show(string name)
    {
        // This gives the current text of the named object's Text component as it stands after the
        // last frame that was run.
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static void Hud()
    {
        Console.WriteLine("[HUD] " + Show("NameText") + ", " + Show("RaceText") + " - HP " + Show("HpText") + ", MP " + Show("MpText") + ", SP " + Show("SpText")
            + " - " + Show("GoldText") + " - " + Show("DefenseText"));
    }
}
