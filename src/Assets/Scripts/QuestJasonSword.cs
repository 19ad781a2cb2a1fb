using UnityEngine;

/// <summary>
/// Empty component with no state and no per-frame work.
/// </summary>
public class QuestJasonSword : MonoBehaviour
{
    public QuestJasonSword()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
