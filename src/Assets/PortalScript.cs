/*
 * Shows entry only while the player's level is at least limit. The level is reread from
 * PlayerScript every five seconds, and starts at zero before the first read.
 */
using UnityEngine;

using UnityEngine.UI;



public class PortalScript : MonoBehaviour {
	
	public GameObject entry;
	public GameObject player;
	public int limit;
	private int level;

	private float time;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		time += Time.deltaTime;

		if (time > 5) {
			level = player.GetComponent<PlayerScript>().lv;
			time = 0;
		}


		if (level >= limit) {
			entry.SetActive(true);
		}

		else {
			entry.SetActive(false);
		}

	
	}
}
