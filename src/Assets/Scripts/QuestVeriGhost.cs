/*
 * Runs the ghoul quest from quest1progress. From stage 1 on the gate is hidden, and the boss
 * object being gone at stage 1 advances the quest to 2. Stage 3 pays 50 gold and 25 xp and sets 4.
 * NPC dialogue slots 3 and 4 are rewritten for each stage, and PLAYER is looked up by name on each
 * access.
 */
using UnityEngine;

public class QuestVeriGhost : MonoBehaviour
{
    public int progress;
    public GameObject gate;
    public GameObject ghostBoss;

    public QuestVeriGhost()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once the local copy is 3 it is not re-read, so the reward block below runs on that value
        // and sets both copies to 4 in the same frame.
        if (progress != 3) 
        {
            progress = GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest1progress;
        }
        // Runs for every stage from 1 on; the later blocks for stages 2 and 4 overwrite these
        // lines in the same frame, so their order matters.
        if (progress >= 1) 
        {
            gate.SetActive(false);
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Where is that ghoul again?";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "The Graveyard to t-the WEST o-of here..";
        }
        // A destroyed Unity object compares equal to null, so this fires once the boss has been
        // destroyed.
        if (ghostBoss == null && progress == 1)
        {
            GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest1progress = 2;
        }
        // From stage 2 on the boss is removed, so a scene loaded at a later stage does not show it
        // again.
        if (progress >= 2 && ghostBoss != null)
        {
            Destroy(ghostBoss);
        }
        if (progress == 2)
        {
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "I banished the ghoul.";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Thank y-you so m-much!!! Here, take t-this!!!";
        }
        if (progress == 3) 
        {
            GameObject.Find("PLAYER").GetComponent<InventoryScript>().gold += 50;
            GameObject.Find("PLAYER").GetComponent<PlayerScript>().xp += 25;
            GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest1progress = 4;
            progress = 4;
        }
        if (progress == 4)
        {
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "How are things now that the ghoul is gone?";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Alot b-better, actually. I can now honor t-the dead w-without them k-killing me!";
        }
    }
}
