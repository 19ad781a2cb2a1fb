/*
 * While the object named PLAYER stays in contact with the bed, game time runs five times faster
 * and PlayerScript.bedCheck is true. Leaving contact restores normal speed and clears the flag.
 */
using UnityEngine;

public class BedScript : MonoBehaviour
{
    

    private void OnCollisionStay(Collision coll)
    {
        if(coll.gameObject.name == "PLAYER"){
            Time.timeScale = 5f;
            GameObject.Find("PLAYER").GetComponent<PlayerScript>().bedCheck = true;
        }
    }

    private void OnCollisionExit(Collision coll)
    {
        if(coll.gameObject.name == "PLAYER"){
            Time.timeScale = 1f;
            GameObject.Find("PLAYER").GetComponent<PlayerScript>().bedCheck = false;
        }
    }
}
