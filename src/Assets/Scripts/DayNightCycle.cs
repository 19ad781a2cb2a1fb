/*
 * Drives a day/night cycle by spinning this object about its X axis, starting from the angle that
 * Save stored in PlayerPrefs. Each frame it also picks a skybox from the player's x position. Past
 * 180 degrees it turns the light off and swaps in the night water material.
 */
using UnityEngine;

public class DayNightCycle : MonoBehaviour {

	public GameObject light;
	public Material normalSky;
	public Material fireSky;
	public Material iceSky;
	public float timeRot;
	public GameObject player;
	public float x;
	public Material dayWaterMat;
	public Material nightWaterMat;
	public GameObject water;

	void Start () {
		timeRot = PlayerPrefs.GetFloat ("timeRot");
	}

	void Update () {

		x = player.transform.position.x;

		//Changing skybox/environment 
		if (x > 2500f) {
			RenderSettings.skybox = fireSky;
		} 
		else if (x < -2600f) {
			RenderSettings.skybox = iceSky;
		} 
		else {
			RenderSettings.skybox = normalSky;
		}

		// At 0.5 degrees per second, one full 358-degree cycle takes 716 seconds.
		timeRot += Time.deltaTime*0.5f;
		gameObject.transform.eulerAngles = new Vector3 (timeRot, 90f, 0f);

		//Controls the light
		if (timeRot > 180f) {
			light.SetActive (false);
			water.GetComponent<MeshRenderer> ().material = nightWaterMat;
		}

		if (timeRot < 180f) {
			light.SetActive (true);
			water.GetComponent<MeshRenderer> ().material = dayWaterMat;
		}

		//Resets the time 
		if (timeRot >= 358f) {
			timeRot = timeRot - 358f;
		}
	}

	public void Save () {
		PlayerPrefs.SetFloat ("timeRot", timeRot);
	}
}
