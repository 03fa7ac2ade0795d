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
            Time.timeScale = 1f;
            mario.dizzy = false;
            SceneManager.LoadSceneAsync(0);
        }
    }
}
