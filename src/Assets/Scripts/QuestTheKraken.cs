/*
 * Runs the kraken quest from quest11progress. Stage 1 waits for the player to come within 2 units
 * of the big key, stage 2 waits for the player to come within 2 units of the entry marker, and
 * stage 3 has the kraken active. Stage 4 pays 1000 gold and 125 xp, then sets 5. Each frame it
 * also sets the visibility of the key, gates and kraken from the stage.
 */
using UnityEngine;

public class QuestTheKraken : MonoBehaviour
{
    public int progress;
    public GameObject bigKey;
    public GameObject gates;
    public GameObject entryMarker;
    public GameObject kraken;
    private float dist;
    private GameObject player;
    public QuestTheKraken()
    {
        
    }
    void Start()
    {
        player = GameObject.Find("PLAYER");
    }

    // Update is called once per frame
    void Update()
    {
        progress = player.GetComponent<QuestOperator>().quest11progress;
        // The kraken exists only at stage 3; at every other stage it is switched off.
        if (progress == 3)
        {
            kraken.SetActive(true);
        }
        else
        {
            kraken.SetActive(false);
        }
        if (progress == 1)
        {
            dist = Vector3.Distance(player.transform.position, bigKey.transform.position);
            if (dist <= 2f)
            {
                player.GetComponent<QuestOperator>().quest11progress = 2;
            }
        }
        if (progress == 2)
        {
            dist = Vector3.Distance(player.transform.position, entryMarker.transform.position);
            if (dist <= 2f)
            {
                player.GetComponent<QuestOperator>().quest11progress = 3;
            }
        }
        if (progress >= 2)
        {
            bigKey.SetActive(false);
        }
        // Gates are open at stage 2 and at stages 4 and above, and closed at 0, 1 and 3, so they
        // are shut while the kraken is active.
        if (progress == 2 || progress >= 4)
        {
            gates.SetActive(false);
        }
        else
        {
            gates.SetActive(true);
        }
        if (progress == 4)
        {
            GameObject.Find("PLAYER").GetComponent<InventoryScript>().gold += 1000;
            GameObject.Find("PLAYER").GetComponent<PlayerScript>().xp += 125;
            // Moving to 5 in the same frame stops the reward from repeating.
            player.GetComponent<QuestOperator>().quest11progress = 5;
        }
    }
}
