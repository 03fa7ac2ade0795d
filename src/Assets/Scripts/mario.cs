/*
 * Keeps the player's health in a static value that hazard and pickup scripts change directly,
 * shows it as a sliding green bar, and flashes the sprite's material on hits. When health reaches
 * zero it resets health and score. It then compares the run time with the best record for the
 * active mode, saves the time if it is higher, and loads the game-over scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mario : MonoBehaviour
{
    public Image greenBar;
    public Image redBar;
    private Material normalMat;
    private Material hurtMat;
    private Material blueMat;
    private Material greenMat;
    /// <summary>
    /// Health runs from 0 to 5, and pickups cap it at 5.
    /// </summary>
    public static float lifepoint = 5f;
    public static bool dizzy = false; 
    // Start is called before the first frame update
    void Start()
    {
        normalMat = Resources.Load("normal", typeof(Material)) as Material;
        hurtMat = Resources.Load("hurt", typeof(Material)) as Material;
        blueMat = Resources.Load("blue", typeof(Material)) as Material;
        greenMat = Resources.Load("green", typeof(Material)) as Material;
    }
    void FixedUpdate()
    {
        // The bar slides left in proportion to lost health: 5 gives x 0, 2.5 gives -75, and 0
        // gives -150.
        greenBar.transform.localPosition = new Vector3(-150f + (150f * (lifepoint / 5f)), 0, 0);
        if (lifepoint <= 0f)
        {
            lifepoint = 5f;
            bonus.bonusPoint = 0;

            // If no mode flag is set, the test resource is used and test.txtName keeps whatever
            // value it already had.
            TextAsset bindata = Resources.Load("test") as TextAsset;
            if (menuEvent.oneP == true)
            {
                test.txtName = "test";
                bindata = Resources.Load("test") as TextAsset;
            }

            else if (menuEvent.onePHard == true)
            {
                test.txtName = "testHard";
                bindata = Resources.Load("testHard") as TextAsset;
            }
            else if (menuEvent.twoPl == true)
            {
                test.txtName = "test2P";
                bindata = Resources.Load("test2P") as TextAsset;
            }

            string bestRecord = test.ReadString(bindata);
            // A longer survival time counts as a better record.
            if(timer.timer_i > float.Parse(bestRecord))
            {
                test.WriteString(timer.timer_i.ToString());
            }

            SceneManager.LoadSceneAsync(4);
        }
            
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "cactus")
        {
            gameObject.GetComponent<Renderer>().material = hurtMat;
            Invoke("returnNormal", 0.5f);
        }
        if (collision.tag == "badMushroom")
        {
            lifepoint -= 0.5f;
            gameObject.GetComponent<Renderer>().material = blueMat;
            // These timed calls cycle the material through blue, green, blue and back to normal
            // within half a second.
            Invoke("green", 0.2f);
            Invoke("blue", 0.35f);
            Invoke("returnNormal", 0.5f);
        }
        if (collision.tag == "bullet")
        {
            lifepoint--;
            gameObject.GetComponent<Renderer>().material = hurtMat;
            Invoke("returnNormal", 0.5f);
        }
        if (collision.tag == "turtle")
        {
            lifepoint -= 0.5f;
            gameObject.GetComponent<Renderer>().material = hurtMat;
            Invoke("returnNormal", 0.5f);
            // While dizzy is set, marioMove ignores movement keys, until recover clears it 0.5 s
            // later.
            dizzy = true;
            Invoke("recover", 0.5f);
        }
            

    }
    void recover()
    {
        dizzy = false;
    }
    void blue()
    {
        gameObject.GetComponent<Renderer>().material = blueMat;
    }
    void green()
    {
        gameObject.GetComponent<Renderer>().material = greenMat;
    }
    void returnNormal()
    {
        gameObject.GetComponent<Renderer>().material = normalMat;
    }
}
