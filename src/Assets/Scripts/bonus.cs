using UnityEngine;
using UnityEngine.UI;

public class bonus : MonoBehaviour
{
    public static int bonusPoint;
    public Text score;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each point shows as 100. For example, 3 points displays "Score : 300".
        score.text = "Score : " + bonusPoint * 100;
    }
}
