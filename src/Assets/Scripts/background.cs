using UnityEngine;

public class background : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // The offset grows with elapsed time, so the texture scrolls vertically at a steady rate.
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, Time.time * speed);

    }
}
