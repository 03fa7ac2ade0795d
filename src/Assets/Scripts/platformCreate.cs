/*
 * Spawns rising platforms for the one-player scenes and toggles pause with Escape. A set
 * floorTrue.floorCreate flag makes the next physics step place one random floor prefab at an x
 * between -3.3 and 3.5 and clear the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class platformCreate : MonoBehaviour
{
    public GameObject[] floors = new GameObject[8];
    private GameObject Clone;
    public static bool pause = false;
    public Text Pt;
    public Image but;
    public Text butT;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Setting timeScale to 0 also stops FixedUpdate, so no platforms spawn or move while
            // paused.
            if (pause == true)
            {
                but.color -= new Color(0, 0, 0, 1f);
                butT.color -= new Color(0, 0, 0, 1f);
                Pt.color -= new Color(0, 0, 0, 1f);
                pause = false;
                Time.timeScale = 1f;
            }
            else
            {
                but.color += new Color(0, 0, 0, 1f);
                butT.color += new Color(0, 0, 0, 1f);
                Pt.color += new Color(0, 0, 0, 1f);
                pause = true;
                Time.timeScale = 0f;
            }
        }
    }

    void FixedUpdate()
    {
        if (floorTrue.floorCreate == true)
        { 
            // Indexes 0 to 7 cover all eight prefab slots, because the upper bound is excluded.
            int number = Random.Range(0, 8);


            float x = Random.Range(-3.3f, 3.5f);
            var Position = new Vector3(x, -5.5f, -5);
            var rotation = new Quaternion(0, 0, 0, 0);

            Clone = Instantiate(floors[number], Position, rotation);
            floorTrue.floorCreate = false;
        }
    }
}
