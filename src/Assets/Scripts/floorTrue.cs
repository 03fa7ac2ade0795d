using UnityEngine;

public class floorTrue : MonoBehaviour
{
    public static bool floorCreate = true;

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
        if (collision.tag == "floor")
        {
            Debug.Log(collision.name);
            // Setting this flag tells the spawners to create the next platform.
            floorCreate = true;
        }
    }
}
