using UnityEngine;

public class belt : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionStay2D(Collision2D collision)
    {
        // Checks the object's name, not its tag. Each physics step of contact pushes it 0.03 units
        // right in its local space.
        if (collision.gameObject.name == "mario")
            collision.gameObject.transform.Translate(0.03f,0,0);
    }

}
