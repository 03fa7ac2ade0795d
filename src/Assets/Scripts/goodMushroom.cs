using UnityEngine;

public class goodMushroom : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // The mushroom is only consumed below 5 life, so at full life it stays.
        if (collision.tag == "mario" && mario.lifepoint < 5f)
        { 
            mario.lifepoint += 1f;
            // Clamps at 5. For example, 4.5 + 1 gives 5.
            if (mario.lifepoint > 5f)
                mario.lifepoint = 5f;
         
            Destroy(transform.gameObject);
        }
    }
}
