/*
 * Handles the pause menu's return button. It works only while a platform spawner reports paused;
 * it then unpauses and resets health, score, dizziness and the mode flags before loading scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class returnEvent : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void menu()
    {
        if (platformCreate.pause == true || platformCreat2P.pause == true)
        {
            platformCreate.pause = false;
            platformCreat2P.pause = false;
            // The menu loads scenes through delayed Invoke calls, and these would never fire if
            // timeScale stayed 0.
            Time.timeScale = 1f;
            mario.dizzy = false;
            menuEvent.oneP = false;
            menuEvent.onePHard = false;
            menuEvent.twoPl = false;
            mario.lifepoint = 5f;
            bonus.bonusPoint = 0;
            SceneManager.LoadSceneAsync(0);
        }
    }
}
