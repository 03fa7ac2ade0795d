using UnityEngine;

public class poop : MonoBehaviour
{
    GameObject marioCh;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Looks up the object named mario every frame and stays 0.5 units above it.
        marioCh = GameObject.Find("mario");
        transform.position = marioCh.transform.position + new Vector3(0, 0.5f, 0);
    }
}
