using UnityEngine;

public class CompassNeedleScript : MonoBehaviour {
	private GameObject player;
	public float i;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("PLAYER");
	}
	
	// Update is called once per frame
	void Update () {
		i = player.transform.eulerAngles.y;
		// The player's yaw becomes the needle's roll. The fixed 180 turns it around.
		transform.localRotation = Quaternion.Euler (0, 180, i);
	}
}
