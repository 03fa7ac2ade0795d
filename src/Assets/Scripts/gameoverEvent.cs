/*
 * Fills the game-over screen with the saved best time for the current mode and this run's time,
 * and offers quit or a return to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gameoverEvent : MonoBehaviour
{
    public Text thisRecord;
    public Text newtext;
    // Start is called before the first frame update
    void Start()
    {
        TextAsset bindata = Resources.Load(test.txtName) as TextAsset;
        newtext.text = "Best record : " + test.ReadString(bindata) + " (s)";
        thisRecord.text = "Your record : "+ timer.timer_i + " (s)";
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void exit()
    {
        Application.Quit();
    }
    public void menu()
    {
        // The mode flags and dizziness are static and outlive scene loads, so they are reset
        // before going back to the menu.
        menuEvent.oneP = false;
        menuEvent.onePHard = false;
        menuEvent.twoPl = false;
        mario.dizzy = false;
        SceneManager.LoadSceneAsync(0);
    }
}
