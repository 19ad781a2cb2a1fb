using UnityEngine;

/// <summary>
/// Holds references only. Start and Update never use them.
/// </summary>
public class LeverScript : MonoBehaviour {
	public GameObject player;
	public GameObject toggleObject;
	public GameObject onState;
	public GameObject offState;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
