/*
 * Drives the ruby quest from the shared quest3progress value on the PLAYER object's QuestOperator,
 * re-reading it every frame. At stage 1 it shows the ruby and watches the player's distance to it.
 * Getting within 1.5 units advances the quest to 2, and stage 3 pays the reward and moves it to 4.
 * Each stage rewrites the NPC's dialogue slots 3 and 4.
 */
using UnityEngine;

public class QuestHjaalRuby : MonoBehaviour
{
    private GameObject player;
    private int progress;
    public GameObject ruby;
    private float dist;

    public QuestHjaalRuby()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("PLAYER");
    }

    // Update is called once per frame
    void Update()
    {
        // progress is a per-frame copy, and the writes below go to QuestOperator, so a stage
        // change made this frame is seen by these checks only on the next frame.
        progress = player.GetComponent<QuestOperator>().quest3progress;
        if (progress == 1) 
        {
            ruby.SetActive(true);
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Where is that ruby again?";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Somewhere in the wilds in the eastern parts of Island Mire. That is all I know.";
            // dist is refreshed only at stage 1, and the pickup check below also requires stage 1,
            // so a distance measured earlier can never trigger it.
            dist = Vector3.Distance(player.transform.position, ruby.transform.position);
        }
        if (dist <= 1.5 && progress == 1)
        {
            Destroy(ruby);
            player.GetComponent<QuestOperator>().quest3progress = 2;
        }
        if (progress >= 2) 
        {
            Destroy(ruby);
        }
        if (progress == 2)
        {
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "I got the ruby!";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Really? Thank you! Here, take this gold!";
        }
        if (progress == 3) 
        {
            // Stage 3 is left in the same frame it is handled, so the 250 gold and 15 xp are
            // granted once.
            GameObject.Find("PLAYER").GetComponent<InventoryScript>().gold += 250;
            player.GetComponent<QuestOperator>().quest3progress = 4;
            GameObject.Find("PLAYER").GetComponent<PlayerScript>().xp += 15;
        }
        if (progress == 4) 
        {
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Do you really think that your ship will be back for you?";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "I hope. If they think I am dead, at least they will be searching for my body. Then again, only time can tell...";
        }
    }
}
