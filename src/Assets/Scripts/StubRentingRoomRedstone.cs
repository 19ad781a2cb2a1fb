/*
 * Tracks rented-room time through quest10progress. While it is 1, the bed trigger is enabled, the
 * NPC's rent lines are set and a timer counts up. Past 360 seconds the timer resets and the stage
 * returns to 0, which disables the bed on the next frame.
 */
using UnityEngine;

public class StubRentingRoomRedstone : MonoBehaviour
{
    public int progress;
    public float timer;
    public GameObject player;
    public GameObject bedTrigger;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("PLAYER");
        // Resumes from the elapsed time that QuestOperator holds, so a rent period carries over
        // between sessions.
        timer = player.GetComponent<QuestOperator>().bedResetTime;
    }

    // Update is called once per frame
    void Update()
    {
        progress = player.GetComponent<QuestOperator>().quest10progress;
        if (progress == 1) 
        {
            this.gameObject.GetComponent<DialogueForNPC>().playerDialogue[1] = "My rent status still good?";
            this.gameObject.GetComponent<DialogueForNPC>().npcDialogue[2] = "Yep.";
            timer += Time.deltaTime;
            bedTrigger.SetActive(true);
            if (timer > 360f) 
            {
                timer = 0;
                player.GetComponent<QuestOperator>().quest10progress = 0;
            }
            // Copied back every frame, so QuestOperator.Save stores the current elapsed time.
            player.GetComponent<QuestOperator>().bedResetTime = timer;
        }
        else 
        {
            bedTrigger.SetActive(false);
        }
    }
}
