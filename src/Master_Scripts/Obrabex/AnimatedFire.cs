/*
 * Makes a Light flicker like fire. Each frame it samples Perlin noise along time on a random row
 * chosen per instance, so separate fires drift out of step, and maps the sample into the
 * MinIntensity to MaxIntensity range.
 */
using UnityEngine;

namespace BrokenVector
{

[RequireComponent(typeof(Light))]
public class AnimatedFire : MonoBehaviour
{
	public float MinIntensity = 4.0f;
	public float MaxIntensity = 6.0f;

	public float Speed = 1.0f;

	private new Light light;
	private float initialRandom;
	
	void Awake()
	{
		light = GetComponent<Light> ();
	}

	// Use this for initialization
	void Start ()
	{
		initialRandom = Random.Range(0.0f, 65535.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		float noise = Mathf.PerlinNoise(initialRandom, Speed * Time.time);
		light.intensity = Mathf.Lerp (MinIntensity, MaxIntensity, noise);
	}
}

}
