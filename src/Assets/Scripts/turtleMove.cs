/*
 * Moves a turtle projectile right by 0.4 units per physics step. Touching mario places a poop
 * effect above the player for half a second, and reaching rightside destroys the turtle.
 */
using UnityEngine;

public class turtleMove : MonoBehaviour
{
    GameObject marioCh;
    public GameObject poop;
    GameObject Newpoop;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        transform.position += new Vector3(0.4f, 0, 0);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "mario")
        {
            marioCh = GameObject.Find("mario");
            Newpoop = Instantiate(this.poop);
            Newpoop.transform.position = marioCh.transform.position + new Vector3(0, 0.5f, 0);
            Destroy(Newpoop, 0.5f);
        }
        else if (collision.tag == "rightside")
            Destroy(transform.gameObject);

    }
}
