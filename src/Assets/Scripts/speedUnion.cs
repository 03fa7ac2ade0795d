using UnityEngine;

public class speedUnion : MonoBehaviour
{
    
    public static float speedup = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Adds 0.001 per second of game time. After 100 s it reaches 0.1, which triples the base
        // 0.05.
        speedup += Time.deltaTime / 1000;
    }
}
