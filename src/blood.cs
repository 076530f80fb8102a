/*
 * When an object tagged attack1 or attack4 collides with this one, destroys that object and calls
 * minus() on the healthBar component of player2.
 */
using UnityEngine;

public class blood : MonoBehaviour
{   
    public GameObject player1;
    public GameObject player2;
    public GameObject blood1;
    public GameObject blood2;


    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {   
        Debug.Log("inside");
        if (collision.gameObject.tag == "attack1" || collision.gameObject.tag == "attack4")
        {
            Debug.Log("attack1");
            Debug.Log("attack4");
            // The projectile is removed before damage is applied, so it cannot register another
            // collision in later frames.
            Destroy(collision.gameObject);
            player2.GetComponent<healthBar>().minus();
        }
    }
}
