/*
 * Hides this object's renderer, or stops and clears its particle system, while the object named
 * PLAYER is more than 120 units away, and turns it back on within 120 units. isPart picks which of
 * the two components Start fetches and Update drives.
 */
using UnityEngine;

public class LOD_Script : MonoBehaviour {

	public float dist;
	public Renderer rend;

	public ParticleSystem part;
	public bool isPart;

	public GameObject player;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("PLAYER");
		if(isPart == false)	{
			rend = this.GetComponent<Renderer>();
		}
		else{
			part = this.GetComponent<ParticleSystem>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		dist = Vector3.Distance(player.transform.position, this.transform.position);
		
		if(dist > 120 && isPart == false){
			rend.enabled = false;
		}
		
		if(dist <= 120 && isPart == false){
			rend.enabled = true;
		}


		if(dist > 120 && isPart == true){
			part.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
		}
		
		if(dist <= 120 && isPart == true){
			// Play is called every frame while in range, not only when the player crosses the
			// 120-unit boundary.
			part.Play();
		}
	}
}
