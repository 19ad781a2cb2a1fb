using UnityEngine;

/// <summary>
/// Holds a player reference only. No rotation is ever applied.
/// </summary>
public class LookAtVersionTwo : MonoBehaviour {
	public GameObject player;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
