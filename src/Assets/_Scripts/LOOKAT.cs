using UnityEngine;

public class LOOKAT : MonoBehaviour {

	public GameObject player;
	// Use this for initialization
	void Start () {
	player = GameObject.Find("PLAYER");
	}
	
	// Update is called once per frame
	void Update () {
	this.transform.rotation = player.transform.rotation;
	// Keeps only the player's yaw turned 180 degrees, so pitch and roll stay zero.
	this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y + 180, 0);
	}
}
