/*
 * Moves the object named "PLAYER" to teleportationPoint whenever it collides with this object.
 */
using UnityEngine;

public class EnterDoorScript : MonoBehaviour
{
    //control manager pos
    public Vector3 teleportationPoint;

    void OnCollisionEnter(Collision coll)
        {
        if(coll.gameObject.name == "PLAYER")
        {
        coll.gameObject.transform.position = teleportationPoint;
        }
        }
}
