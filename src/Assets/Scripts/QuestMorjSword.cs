/*
 * Runs the sword quest from quest5progress on PLAYER's QuestOperator, which is copied into
 * progress every frame. Stage 1 shows the sword and measures the player's distance to it. Reaching
 * it within 2 units sets stage 2, and stage 3 gives 100 gold and 25 xp, then sets 4. Stages 1, 2
 * and 4 each write their own lines into dialogue slots 3 and 4.
 */
using UnityEngine;

public class QuestMorjSword : MonoBehaviour
{
    /// <summary>
    /// Public, but overwritten from QuestOperator at the start of every Update.
    /// </summary>
    public int progress;
    public GameObject sword;
    private GameObject player;
    private float dist;

    public QuestMorjSword()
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
        progress = player.GetComponent<QuestOperator>().quest5progress;
        // With an integer progress this range holds only for 1, the same case as the next
        // condition.
        if (progress > 0 && progress < 2)
        {
            sword.SetActive(true);
        }
        if (progress == 1 && progress < 2) 
        {
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Where is that sword again?";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "On the Isle of Morogar. Tyrone in town can take you there. It is probably at the old town there, on the north coast.";
            dist = Vector3.Distance(player.transform.position, sword.transform.position);
            sword.SetActive(true);
        }
        if (dist <= 2f && progress == 1)
        {
            Destroy(sword);
            player.GetComponent<QuestOperator>().quest5progress = 2;
        }
        if (progress == 2) 
        {
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "I got the sword";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "Thank you. Here, take this gold.";
        }
        if (progress == 3) 
        {
            GameObject.Find("PLAYER").GetComponent<InventoryScript>().gold += 100;
            GameObject.Find("PLAYER").GetComponent<PlayerScript>().xp += 25;
            // Moving to 4 in the same frame keeps the reward from being paid again.
            GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest5progress = 4;
        }
        if (progress == 4)
        {
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[3] = "Do you need any more help?";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[4] = "No, you have done enough.";
        }
    }
}
