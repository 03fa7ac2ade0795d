/*
 * Drives the main menu. Starting the game fades the menu out behind a curtain. Each mode button
 * sets its static mode flag, asks for a new floor, resets the timer and loads that mode's scene
 * two seconds later. The mode flags tell mario which best-record file to use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menuEvent : MonoBehaviour
{
    public static bool oneP = false;
    public static bool onePHard = false;
    public static bool twoPl = false;

    public Image one;
    public Image oneH;
    public Image two;
    public Image ex;
    public Text oneT;
    public Text oneHT;
    public Text twoT;
    public Text exT;
    public Image background;
    public GameObject curtain;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void startGame()
    {

        Instantiate(curtain);
        // The repeat is never cancelled here; once the first button's alpha reaches 0, each later
        // call does nothing.
        InvokeRepeating("disappear", 0f, 0.1f);

    }
    public void disappear()
    {
        Debug.Log("ttt");
        if (one.color.a > 0)
        {
            // 0.19607843 is 50/255, so the buttons and labels vanish after six ticks (about 0.6
            // s). Over those same ticks the background loses 120/255 of its alpha, at 20/255 per
            // tick.
            one.color -= new Color(0, 0, 0, 0.19607843f);
            oneH.color -= new Color(0, 0, 0, 0.19607843f);
            two.color -= new Color(0, 0, 0, 0.19607843f);
            ex.color -= new Color(0, 0, 0, 0.19607843f);
            oneT.color -= new Color(0, 0, 0, 0.19607843f);
            oneHT.color -= new Color(0, 0, 0, 0.19607843f);
            twoT.color -= new Color(0, 0, 0, 0.19607843f);
            exT.color -= new Color(0, 0, 0, 0.19607843f);
            background.color -= new Color(0, 0, 0, 0.078431375f);
           

        }

    }


    public void onePnormal()
    {
        oneP = true;
        floorTrue.floorCreate = true;
        timer.timer_i = 0;
        Invoke("loadSone", 2);
    }
    void loadSone()
    {
        SceneManager.LoadSceneAsync(1);
    }

    public void onePhard()
    {
        onePHard = true;
        floorTrue.floorCreate = true;
        timer.timer_i = 0;
        Invoke("loadSoneH", 2);
    }
    void loadSoneH()
    {
        SceneManager.LoadSceneAsync(2);
    }
    public void exit()
    {
        Application.Quit();
    }
    public void twoP()
    {
        twoPl = true;
        floorTrue.floorCreate = true;
        timer.timer_i = 0;
        Invoke("loadStwo", 2);
    }
    void loadStwo()
    {
        SceneManager.LoadSceneAsync(3);
    }

}
