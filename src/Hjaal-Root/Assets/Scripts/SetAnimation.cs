using UnityEngine;

public class SetAnimation : MonoBehaviour
{

    public GameObject elbow;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetElbowToZero()
    {
        // Sets world rotation, not local rotation, so the parent's rotation has no effect on the
        // result.
        elbow.transform.rotation = Quaternion.Euler(0, 0, 0);
    }
    public void BendElbowNeg()
    {
        elbow.transform.rotation = Quaternion.Euler(0, -100, 0);
    }
    public void BendElbowPos()
    {
        elbow.transform.rotation = Quaternion.Euler(-60, 150, -60);
        // eulerAngles is normalized to 0..360 and may be an equivalent triple, so -60 can read as
        // 300.
        print(elbow.transform.eulerAngles.x);
    }
}
