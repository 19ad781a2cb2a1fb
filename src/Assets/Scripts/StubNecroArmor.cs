/*
 * Ties the wanderer object to quest8progress: it is shown at stages 1 and 2. The player coming
 * within 2 units of the trigger sets the stage to 3, whatever the current stage is.
 */
using UnityEngine;

public class StubNecroArmor : MonoBehaviour
{
    public int progress;
    public GameObject loneWanderer;
    public GameObject trigger;
    public float dist;
    private GameObject player;
    public bool isWanderer;

    public StubNecroArmor()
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
        // Uses the value read at the end of the previous frame, so the wanderer's visibility lags
        // the shared stage by one frame.
        if (progress > 0 && progress < 3)
        {
            loneWanderer.SetActive(true);
        }
        else 
        {
            loneWanderer.SetActive(false);
        }
        dist = Vector3.Distance(trigger.transform.position, player.transform.position);
        if (dist < 2f) 
        {
            progress = 3;
            GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest8progress = 3;
        }
        // Read last, so the field matches QuestOperator after this frame's trigger check.
        progress = GameObject.Find("PLAYER").GetComponent<QuestOperator>().quest8progress;
    }
}
