using UnityEngine;

public class AnimationControlScript : MonoBehaviour
{

    private Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        float move = Input.GetAxis("Vertical");
        // Any nonzero vertical input, forward or back, counts as moving. Only exactly zero stops
        // it.
        if(move > 0){
            animator.SetBool("isMoving", true);
        }else if(move < 0){
            animator.SetBool("isMoving", true);
        }else{
            animator.SetBool("isMoving", false);
        }
    }
}
