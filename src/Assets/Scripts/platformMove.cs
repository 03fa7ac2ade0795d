/*
 * Raises a platform by a fixed amount each physics step and destroys it once it passes y 6 or
 * touches an object tagged top.
 */
using UnityEngine;

public class platformMove : MonoBehaviour
{
    public Vector3 speed = new Vector3(0f, 0.05f, 0);
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        transform.position += speed; 
        if (transform.position.y > 6)
            Destroy(transform.gameObject);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "top")
            Destroy(transform.gameObject);
    }
}
