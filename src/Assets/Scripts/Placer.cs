/*
 * Keeps this object at the player's x and z every frame, at a height that is fixed, equal to the
 * player's, or ten units above it.
 */
using UnityEngine;

public class Placer : MonoBehaviour {
    public GameObject player;
    public float setHeight;
    public bool wantPlayerHeight;
    public bool wantAbovePlayer;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(wantPlayerHeight)
        {
            setHeight = player.transform.position.y;
        }
        // This check runs after the one above, so it wins when both flags are set.
        if(wantAbovePlayer)
        {
            setHeight = player.transform.position.y + 10;
        }
        transform.position = new Vector3(player.transform.position.x, setHeight, player.transform.position.z);
    }
}
