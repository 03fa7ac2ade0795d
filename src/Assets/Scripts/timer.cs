using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class timer : MonoBehaviour
{
    public static float timer_i;
    public Text text;
    // Start is called before the first frame update
    void Start()
    {
        // Invoke uses scaled time, so pausing stops the count.
        InvokeRepeating("tick", 0.1f, 0.1f);
    }
    void tick()
    {
        timer_i += 0.1f;
    }
    // Update is called once per frame
    void Update()
    {
        // Truncates to one decimal, so 12.37 shows as 12.3.
        text.text = "Time : " + (float)((int)(timer_i * 10) * 0.1) + " (s)";
    }
}
