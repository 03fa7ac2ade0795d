/*
 * Lets the player raise or lower a cannon and fire either a bullet or a turtle prefab, with N
 * switching the ammo and its HUD icon and M firing. Update records key presses only while time is
 * running, and FixedUpdate acts on them. Firing also needs a full reload counter, which refills by
 * one each physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class canonmove : MonoBehaviour
{
    public GameObject canon;
    public GameObject Bullet;
    public GameObject Turtle;
    public Image icon;
    public Sprite cannon;
    public Sprite tur;
    /// <summary>
    /// Counts physics steps up to 80. A shot is allowed only at 80 and resets it to 0, so shots are
    /// at least 80 steps apart.
    /// </summary>
    private int reload = 80;
    private bool turtle;
    private bool bullet = true;
    private bool switchKey;
    private bool fireKey;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
        if (Time.timeScale > 0f)
        {
            // The OR-assign keeps a press seen in any rendered frame until the next FixedUpdate
            // reads it.
            switchKey |= Input.GetKeyDown(KeyCode.N);
            fireKey |= Input.GetKeyDown(KeyCode.M);
        }
    }

    void FixedUpdate()
    {
        if (reload < 80)
            reload++;

        if (switchKey)
        {
            if (bullet == true)
            {
                icon.sprite = tur;
                bullet = false;
                turtle = true;
            }
            else
            {
                icon.sprite = cannon;
                bullet = true;
                turtle = false;
            }
        }
        if(fireKey && reload == 80)
        {
            GameObject BulletClone;
            reload = 0;
            if (bullet == true)
                BulletClone = Instantiate(Bullet);
            else
                BulletClone = Instantiate(Turtle);
            BulletClone.transform.position = canon.transform.position + new Vector3(2f, 0, 0);
            
        }
        // Clearing both flags after each step makes one key press cause one switch or shot.
        switchKey = fireKey = false;
        if (Input.GetKey(KeyCode.UpArrow) && canon.transform.position.y < 2.7)
        {
            canon.transform.position += new Vector3(0, 0.2f, 0);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            if (canon.transform.position.y > -4.3)
            canon.transform.position -= new Vector3(0, 0.2f, 0);
        }

    }
}
