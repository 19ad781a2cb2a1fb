/*
 * Holds every quest's progress number for the player and is the shared state that the quest
 * scripts read and write through the PLAYER object. Start loads those numbers and two timers from
 * PlayerPrefs, and Save writes them back under the same keys, so whatever the quest scripts set in
 * between is what gets stored. The other methods drive the quest log UI. OpenQuestLog shows the
 * list with a button for each quest whose progress is above zero, a per-quest Open method swaps to
 * the detail view and shows the text for the current stage, and ExitQuestLog hides the list and
 * its buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestOperator : MonoBehaviour
{
    public GameObject questLogObject;
    public GameObject questLogViewObject;
    public GameObject questLogTextObject;
    /// <summary>
    /// Progress values are stages: 0 means not started, and each quest script defines what the
    /// higher numbers mean.
    /// </summary>
    public int quest1progress;
    public string[] questVeriGhostText;
    public GameObject questVeriGhostButton;
    public int quest2progress;
    public string[] questGarinStaffText;
    public GameObject questGarinStaffButton;
    public int quest3progress;
    public string[] questHjaalRubyText;
    public GameObject questHjaalRubyButton;
    public int quest4progress;
    public string[] questTheTempleText;
    public GameObject questTheTempleButton;
    public int quest5progress;
    public string[] questMorjSwordText;
    public GameObject questMorjSwordButton;
    public int quest6progress;
    public string[] questFireText;
    public GameObject questFireButton;
    public int quest7progress;
    public string[] questDarkfallText;
    public GameObject questDarkfallButton;
    public int quest8progress;
    /// <summary>
    /// Each text array is indexed by progress minus one, so it needs one entry for every stage that
    /// can be reached while its button is visible.
    /// </summary>
    public string[] stubNecroArmorText;
    public GameObject stubNecroArmorButton;
    public int quest9progress;
    public string[] questAlchemyText;
    /// <summary>
    /// Seconds carried between sessions; it is loaded and saved here, but no method in this class
    /// changes it.
    /// </summary>
    public float alchemyResetTime = 0f;
    public GameObject questAlchemyButton;
    /// <summary>
    /// quest10progress has no text or button, so it never appears in the log; it is only loaded and
    /// saved.
    /// </summary>
    public int quest10progress;
    /// <summary>
    /// Elapsed rent time that StubRentingRoomRedstone writes in each frame, so Save can store it.
    /// </summary>
    public float bedResetTime = 0f;
    public int quest11progress;
    public string[] questKrakenText;
    public GameObject questKrakenButton;


    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a new game starts with
        // every quest at stage 0.
        quest1progress = PlayerPrefs.GetInt("quest1progress");
        quest2progress = PlayerPrefs.GetInt("quest2progress");
        quest3progress = PlayerPrefs.GetInt("quest3progress");
        quest4progress = PlayerPrefs.GetInt("quest4progress");
        quest5progress = PlayerPrefs.GetInt("quest5progress");
        quest6progress = PlayerPrefs.GetInt("quest6progress");
        quest7progress = PlayerPrefs.GetInt("quest7progress");
        quest8progress = PlayerPrefs.GetInt("quest8progress");
        quest9progress = PlayerPrefs.GetInt("quest9progress");
        alchemyResetTime = PlayerPrefs.GetFloat("alchemyResetTime");
        quest10progress = PlayerPrefs.GetInt("quest10progress");
        bedResetTime = PlayerPrefs.GetFloat("bedResetTime");
        quest11progress = PlayerPrefs.GetInt("quest11progress");
        // The temple quest is raised to stage 1 on load, so its log button shows even on a new
        // game.
        if (quest4progress == 0) 
        {
            quest4progress = 1;
        }
    }

    public void OpenQuestLog()
    {
        questLogObject.SetActive(true);
        // Only the list is shown. Buttons for quests still at stage 0 are not touched below, so
        // they stay as ExitQuestLog or the scene left them.
        questLogViewObject.SetActive(false);
        if (quest1progress > 0) 
        {
            questVeriGhostButton.SetActive(true);
        }
        if (quest2progress > 0)
        {
            questGarinStaffButton.SetActive(true);
        }
        if (quest3progress > 0)
        {
            questHjaalRubyButton.SetActive(true);
        }
        if (quest4progress > 0)
        {
            questTheTempleButton.SetActive(true);
        }
        if (quest5progress > 0)
        {
            questMorjSwordButton.SetActive(true);
        }
        if (quest6progress > 0)
        {
            questFireButton.SetActive(true);
        }
        if (quest7progress > 0)
        {
            questDarkfallButton.SetActive(true);
        }
        if (quest8progress > 0)
        {
            stubNecroArmorButton.SetActive(true);
        }
        if (quest9progress > 0)
        {
            questAlchemyButton.SetActive(true);
        }
        // quest10progress is skipped because it has no button.
        if (quest11progress > 0)
        {
            questKrakenButton.SetActive(true);
        }
    }
    
    public void ExitQuestLog()
    {
        questLogObject.SetActive(false);
        // Every button is hidden, so the next OpenQuestLog call rebuilds the list from the current
        // progress values.
        questVeriGhostButton.SetActive(false);
        questGarinStaffButton.SetActive(false);
        questHjaalRubyButton.SetActive(false);
        questTheTempleButton.SetActive(false);
        questMorjSwordButton.SetActive(false);
        questFireButton.SetActive(false);
        questDarkfallButton.SetActive(false);
        stubNecroArmorButton.SetActive(false);
        questAlchemyButton.SetActive(false);
        questKrakenButton.SetActive(false);
    }

    public void OpenLogVeriGhost()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        // Stage 1 shows entry 0, stage 2 shows entry 1, and so on; these methods are reached from
        // buttons that OpenQuestLog shows only when progress is above zero.
        questLogTextObject.GetComponent<Text>().text = questVeriGhostText[quest1progress - 1];
    }
    public void OpenLogGarinStaff()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        questLogTextObject.GetComponent<Text>().text = questGarinStaffText[quest2progress - 1];
    }
    public void OpenLogHjaalRuby()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        questLogTextObject.GetComponent<Text>().text = questHjaalRubyText[quest3progress - 1];
    }
    public void OpenLogTheTemple()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        questLogTextObject.GetComponent<Text>().text = questTheTempleText[quest4progress - 1];
    }
    public void OpenLogMorjSword()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        questLogTextObject.GetComponent<Text>().text = questMorjSwordText[quest5progress - 1];
    }
    public void OpenFire()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        questLogTextObject.GetComponent<Text>().text = questFireText[quest6progress - 1];
    }
    public void OpenDarkfall()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        questLogTextObject.GetComponent<Text>().text = questDarkfallText[quest7progress - 1];
    }
    public void OpenNecroArmor()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        questLogTextObject.GetComponent<Text>().text = stubNecroArmorText[quest8progress - 1];
    }
    public void OpenAlchemy()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        questLogTextObject.GetComponent<Text>().text = questAlchemyText[quest9progress - 1];
    }
    public void OpenKraken()
    {
        questLogObject.SetActive(false);
        questLogViewObject.SetActive(true);
        questLogTextObject.GetComponent<Text>().text = questKrakenText[quest11progress - 1];
    }

    /// <summary>
    /// Uses the same keys as Start, so the values stored here are the ones the next Start reads.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("quest1progress", quest1progress);
        PlayerPrefs.SetInt("quest2progress", quest2progress);
        PlayerPrefs.SetInt("quest3progress", quest3progress);
        PlayerPrefs.SetInt("quest4progress", quest4progress);
        PlayerPrefs.SetInt("quest5progress", quest5progress);
        PlayerPrefs.SetInt("quest6progress", quest6progress);
        PlayerPrefs.SetInt("quest7progress", quest7progress);
        PlayerPrefs.SetInt("quest8progress", quest8progress);
        PlayerPrefs.SetInt("quest9progress", quest9progress);
        // The two timers are stored as floats under their own keys alongside the stage numbers.
        PlayerPrefs.SetFloat("alchemyResetTime", alchemyResetTime);
        PlayerPrefs.SetInt("quest10progress", quest10progress);
        PlayerPrefs.SetFloat("bedResetTime", bedResetTime);
        PlayerPrefs.SetInt("quest11progress", quest11progress);
    }
}
