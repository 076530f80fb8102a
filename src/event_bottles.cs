/*
 * Applies and times the three bottle buffs on this player. OnTriggerEnter reads the bottle's tag,
 * hides the bottle, sets a flag and shows an effect. It then heals through healing3 on blood,
 * scales the player up by bigger, or calls Player_move.speedup. Update advances the timer of each
 * flagged buff. A buff ends when its timer reaches its duration or K is pressed, restoring
 * origin_scale or calling reset_speed.
 */
using UnityEngine;

public class event_bottles : MonoBehaviour
{
    public float bottle_time_health = 3f;
    public float bottle_time_big = 8f;
    public float bottle_time_speed = 5f;
    private float bottle_counting_health, bottle_counting_big, bottle_counting_speed;
    private bool bottle_buff_health, bottle_buff_big, bottle_buff_speed;
    public float speedup = 2f;
    public float bigger = 3f;
    public GameObject effects_bigger, effects_healing, effects_speedup, blood;
    private Vector3 origin_scale;
    void Start()
    {
        effects_bigger.SetActive(false);
        // Captured once here, so ending the big buff always returns to the scale at Start.
        origin_scale = gameObject.transform.localScale;
        effects_healing.SetActive(false);
        effects_bigger.SetActive(false);
        effects_speedup.SetActive(false);
        bottle_buff_health = false;
        bottle_buff_big = false;
        bottle_buff_speed = false;
        bottle_counting_health = 0;
        bottle_counting_big = 0;
        bottle_counting_speed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(bottle_buff_health == true)
        {
            bottle_counting_health += Time.deltaTime;
            print(bottle_counting_health);
        }
        // This check runs every frame, even without the buff. With the counter at 0 it only fires
        // on K, hiding the effect and clearing the flag again.
        if(Input.GetKeyDown(KeyCode.K) || (bottle_counting_health >= bottle_time_health))
        {
            effects_healing.SetActive(false);
            bottle_buff_health = false;
            bottle_counting_health = 0;

        }

        if (bottle_buff_big == true)
        {
            bottle_counting_big += Time.deltaTime;
            print(bottle_counting_big);
        }
        if(Input.GetKeyDown(KeyCode.K) || (bottle_counting_big >= bottle_time_big))
        {
            gameObject.transform.localScale = origin_scale;
            effects_bigger.SetActive(false);
            bottle_buff_big = false;
            bottle_counting_big = 0;

        }

        if(bottle_buff_speed == true)
        {
            bottle_counting_speed += Time.deltaTime;
            print(bottle_counting_speed);
        }
        if(Input.GetKeyDown(KeyCode.K) || (bottle_counting_speed >= bottle_time_speed))
        {
            gameObject.GetComponent<Player_move>().reset_speed();
            effects_speedup.SetActive(false);
            bottle_buff_speed = false;
            bottle_counting_speed = 0;
        }
    }

    void OnTriggerEnter(Collider bottle)
    {
        if (bottle.gameObject.tag == "Bottle_health")
        {
            bottle_buff_health = true;
            print("healing");
            bottle.gameObject.SetActive(false);
            blood.GetComponent<healthBar>().healing3();
            effects_healing.SetActive(true);
        }
        else if(bottle.gameObject.tag == "Bottle_bigger")
        {
            bottle_buff_big = true;
            print("bigger");
            bottle.gameObject.SetActive(false);
            // A second Bottle_bigger during the buff multiplies again, so bigger 3 gives 9× the
            // origin. The timer isn't restarted, and the end still restores origin_scale.
            gameObject.transform.localScale *= bigger;
            effects_bigger.SetActive(true);

        }
        else if(bottle.gameObject.tag == "Bottle_speedup")
        {
            bottle_buff_speed = true;
            print("speedup");
            bottle.gameObject.SetActive(false);
            gameObject.GetComponent<Player_move>().speedup(speedup);
            effects_speedup.SetActive(true);
        }
    }
}
