using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Engine state is static: each test starts from a clean engine and its own PlayerPrefs file.
public class Game : IDisposable
{
    /// <summary>
    /// Each test gets its own file name, so saves written by one test never reach another. Dispose
    /// deletes the file.
    /// </summary>
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "solrivia-" + Guid.NewGuid() + ".txt");

    public Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Host.Reset();
    }

    public void Dispose()
    {
        File.Delete(prefsFile);
    }

    // A new character made in CharacterCreation, then Opening's Continue into MainGame.
    protected static void NewGame(string race = "Human", string job = "Adventurer")
    {
        Scenes.Open("CharacterCreation");
        Find("NameText").GetComponent<Text>().text = "Aria";
        Scenes.Choose(race);
        Scenes.Choose(job);
        Find("CreateCharacter").GetComponent<CreateCharacter>().Confirm();
        // One frame lets CharacterCreation hand over to Opening before its Continue button is
        // looked up.
        Host.Run(1);
        Find("ContinueButton").GetComponent<MainMenuManager>().LoadGameClick();
        Host.Run(2);
    }

    // Save & Exit from the pause menu, then Load Game from the main menu.
    protected static void SaveAndLoad()
    {
        Player.Exit();
        Host.Run(1);
        Find("MainMenuManager").GetComponent<MainMenuManager>().LoadGameClick();
        Host.Run(2);
    }

    protected static string Scene { get { return SceneManager.activeScene; } }
    protected static PlayerScript Player { get { return Find("PLAYER").GetComponent<PlayerScript>(); } }
    protected static InventoryScript Inventory { get { return Find("PLAYER").GetComponent<InventoryScript>(); } }
    protected static QuestOperator Quests { get { return Find("PLAYER").GetComponent<QuestOperator>(); } }
    protected static DialogueScriptOperator Talk { get { return Find("PLAYER").GetComponent<DialogueScriptOperator>(); } }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static void Place(float x, float y, float z)
    {
        Player.transform.position = new Vector3(x, y, z);
    }

    // The player walks up to the object and a frame passes.
    protected static void Reach(string name)
    {
        Player.transform.position = Find(name).transform.position;
        Host.Run(1);
    }

    // The player stands beside the NPC until it turns to them, then presses Z.
    protected static void TalkTo(string npc)
    {
        // The player stands one unit along +x from the NPC, and the 13 frames give the NPC time to
        // turn before Z is pressed.
        Player.transform.position = Find(npc).transform.position + new Vector3(1f, 0f, 0f);
        Host.Run(13);
        Input.PressKey(KeyCode.Z);
        Host.Run(1);
    }

    // A touch, as the host delivers it.
    protected static void Touch(GameObject target, GameObject by)
    {
        // The handler is called straight away with no physics step, so its effect can be asserted
        // before any frame runs.
        target.SendMessage("OnTriggerEnter", by.GetComponent<Collider>());
    }

    // A wounded enemy takes the last blow of the player's weapon.
    protected static void Kill(GameObject enemy)
    {
        // At 1 hp any weapon hit kills. weaponFrame[1] serves as the striking collider, and two
        // frames let the death play out.
        enemy.GetComponent<Enemy_Script>().hp = 1;
        Touch(enemy, Find("Main Camera").GetComponent<AttackScript>().weaponFrame[1]);
        Host.Run(2);
    }

    protected static string Printed(Action play)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        // Console.Out is restored in finally so that an action which throws cannot leave later
        // output captured.
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
