/*
 * Raises a platform like platformMove, but its speed is 0.05 plus speedUnion.speedup, which grows
 * each physics step, so platforms climb faster the longer the scene runs.
 */
using UnityEngine;

public class platformMoveHard : MonoBehaviour
{
    public static Vector3 speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        speed = new Vector3(0, (0.05f + speedUnion.speedup), 0);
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
