using UnityEngine;

public class DestroySelf : MonoBehaviour {

	private float time;
	public bool isEnemyProj;
	public GameObject parent;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Removes the object ten seconds after its first update, even if it hits nothing.
		time += Time.deltaTime;
		if (time > 10f) {
			Destroy (gameObject);
		}
	}

	//Destroys if it hits something
	void OnTriggerEnter (Collider coll) {
		// Player projectiles ignore only objects named PLAYER; enemy projectiles ignore only
		// parent.
		if (coll.gameObject.name != "PLAYER" && !isEnemyProj) {
			Destroy (gameObject);
		} 
		if (coll.gameObject != parent && isEnemyProj) {
			Destroy (gameObject);
		}
	}
}
