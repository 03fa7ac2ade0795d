/*
 * Moves a spawned bullet right by 0.2 units each physics step. When it touches an object tagged
 * mario or rightside, it leaves an explosion and removes itself.
 */
using UnityEngine;

public class Bulletmove : MonoBehaviour
{
    public GameObject explode;
    GameObject newEX;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        transform.position += new Vector3(0.2f, 0, 0);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "mario" || collision.tag == "rightside")
        {
            newEX = Instantiate(explode);
            newEX.transform.position = this.transform.position;
            // The explosion clone is destroyed after one second so it does not pile up.
            Destroy(newEX, 1);
            Destroy(transform.gameObject);
        }

    }
}
