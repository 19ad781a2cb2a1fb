/*
 * Moves an object among the locations array, cycling through them in order. The timer runs only
 * while the player is farther than 35 units from every location. The current index and timer are
 * restored from PlayerPrefs keys ending in the object's name.
 */
using UnityEngine;

public class MovingNPC : MonoBehaviour {

	public GameObject[] locations;
	public int locCount;

	public int curLoc;
	public float dist;
	public float timer;
	public bool check;
	public float timeLimit;
	public GameObject player;

	// Use this for initialization
	void Start () {
		timer = PlayerPrefs.GetFloat("timer" + gameObject.name);

		curLoc = PlayerPrefs.GetInt("curLoc" + gameObject.name);
		player = GameObject.Find("PLAYER");
		// The saved curLoc must be a valid index into locations, or this line throws.
		transform.position = locations[curLoc].transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Only the first locCount entries are checked, so locCount must not exceed the locations
		// array's length.
		for(int i = 0; i < locCount; i++){

			dist = Vector3.Distance(locations[i].transform.position, player.transform.position);
			if(dist < 35){
				check = true;
				break;
			}
			check = false;
		}
		if(check == false){
			timer += Time.deltaTime;
			if(timer > timeLimit){
				// The index wraps: with locCount 3, curLoc 2 moves back to 0.
				if(curLoc < locCount -1){
					curLoc++;
					
				}
				else{
					curLoc = 0;
				}
				transform.position = locations[curLoc].transform.position;
				timer = 0;
			}
		}
	}
}
