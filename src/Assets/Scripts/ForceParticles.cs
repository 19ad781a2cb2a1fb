using UnityEngine;

public class ForceParticles : MonoBehaviour
{

    public ParticleSystem parSyst;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Restarts the system on any frame it has stopped, so it keeps playing whatever its loop
        // setting.
        if(!parSyst.isPlaying)
        {
            parSyst.Play();
        }
    }
}
