/*
 * Moves the player left with A or right with D by 0.05 units per physics step unless dizzy, and
 * sets the Animator flags for facing and walking.
 */
using UnityEngine;

public class marioMove : MonoBehaviour
{
    public Animator animator;
    public GameObject marioCh;
    public Rigidbody2D ridgid;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (mario.dizzy == false)
        {
            if (Input.GetKey(KeyCode.A))
            {
                animator.SetBool("left", true);
                animator.SetBool("right", false);
                animator.SetBool("walk", false);
                animator.SetBool("lWalk", true);
                marioCh.transform.position += new Vector3(-0.05f, 0);
            }

            else if (Input.GetKey(KeyCode.D))
            {
                animator.SetBool("left", false);
                animator.SetBool("right", true);
                animator.SetBool("walk", true);
                animator.SetBool("lWalk", false);
                // Subtracting a negative x offset moves the player right.
                marioCh.transform.position -= new Vector3(-0.05f, 0);
            }
        }
        // The walk flags clear whenever their key is up, even while dizzy, so the walk animation
        // stops.
        if (!Input.GetKey(KeyCode.A))
            animator.SetBool("lWalk", false);

        if (!Input.GetKey(KeyCode.D))
            animator.SetBool("walk", false);
        

        
        
    }
}
