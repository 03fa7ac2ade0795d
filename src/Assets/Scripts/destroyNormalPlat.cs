using UnityEngine;

public class destroyNormalPlat : MonoBehaviour
{
    public GameObject explode;
    GameObject newEX;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // A bullet destroys both itself and this platform. The explosion clone is removed after
        // one second.
        if (collision.tag == "bullet")
        {
            newEX = Instantiate(explode);
            newEX.transform.position = this.transform.position;
            Destroy(newEX,1);
            Destroy(collision.gameObject);
            Destroy(transform.gameObject);
        }
            
    }
}
