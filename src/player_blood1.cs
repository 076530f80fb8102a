using UnityEngine;

public class player_blood1 : MonoBehaviour
{
    public GameObject player1,blood1;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// attack5 costs blood1 via minus2 and attack6 via minus3. The projectile is destroyed so it
    /// only hits once.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals("attack5"))
        {
            Destroy(collision.gameObject);
            blood1.GetComponent<healthBar>().minus2();
        }
        if (collision.gameObject.tag.Equals("attack6"))
        {
            Destroy(collision.gameObject);
            blood1.GetComponent<healthBar>().minus3();
        }
    }

        // Update is called once per frame
    void Update()
    {
        
    }
}
