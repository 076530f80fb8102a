using UnityEngine;

public class player_blood2 : MonoBehaviour
{
    public GameObject player2, blood2;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// attack2 costs blood2 via minus2 and attack3 via minus3. The projectile is destroyed so it
    /// only hits once.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals("attack2"))
        {
            Destroy(collision.gameObject);
            blood2.GetComponent<healthBar>().minus2();
        }
        if (collision.gameObject.tag.Equals("attack3"))
        {
            Destroy(collision.gameObject);
            blood2.GetComponent<healthBar>().minus3();
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
