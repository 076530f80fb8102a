/*
 * Breaks the box once and shows one of three bottles picked at random. Start hides all bottles.
 * box_broken is reached by holding Z or from Sword_attack's trigger; it sets the Animator's
 * "broken" integer to 1, hides Box_1 and activates one bottle.
 */
using UnityEngine;

public class Box_Controller : MonoBehaviour{
    // Start is called before the first frame update
    // box
    // Bottle: health big speedup
    public GameObject Bottle_health, Bottle_big, Bottle_speed;
    public GameObject Box_1, Box;
    Animator destroy_box;
    bool broken;
    void Start()
    {
        destroy_box = Box.GetComponent<Animator>();
        Box.SetActive(true);
        Bottle_health.SetActive(false);
        Bottle_big.SetActive(false);
        Bottle_speed.SetActive(false);
        Box_1.SetActive(true);
        broken = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.Z))
        {
            box_broken();
        }
    }
    public void box_broken()
    {
        if (broken == false)
        {
            destroy_box.SetInteger("broken", 1);
            Box_1.SetActive(false);
            // Random.value lies in [0,1], so the remainder lies in [0,3) and x is 1, 2 or 3. For
            // example, 0.5 gives 662 % 3 = 2, so x = 3.
            int x = (int)(Random.value * 1324 % 3) + 1;
            if (x == 1)
            {
                Bottle_health.SetActive(true);
                Bottle_big.SetActive(false);
                Bottle_speed.SetActive(false);
            }
            else if (x == 2)
            {
                Bottle_health.SetActive(false);
                Bottle_big.SetActive(true);
                Bottle_speed.SetActive(false);
            }
            else if (x == 3)
            {
                Bottle_health.SetActive(false);
                Bottle_big.SetActive(false);
                Bottle_speed.SetActive(true);
            }
            // Set only after the first break, so later calls do nothing, including every further
            // frame that Z stays held.
            broken = true;
        }
    }
}
