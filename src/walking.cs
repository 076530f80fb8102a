/*
 * Drives the Animator's integer "state" parameter from keyboard input each frame: E gives 3, R or
 * T gives 1, W/A/S/D gives 2, otherwise 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class walking : MonoBehaviour
{
    private Animator anim;

    // Use this for initialization
    void Awake()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.E))
        {
            // A new Fight coroutine starts on every frame E is held, so several can run at once,
            // each holding the state for its own duration.
            StartCoroutine(Fight());
        }
        else if(Input.GetKey(KeyCode.R) || Input.GetKey(KeyCode.T))
        {
            anim.SetInteger("state", 1);
            StartCoroutine(ShootSword());

        }
        else if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
        {
            anim.SetInteger("state", 2);
        }
        else
        {
            // Coroutines resume after Update in the same frame, so while a Fight or ShootSword is
            // still running its 3 or 1 overwrites this 0.
            anim.SetInteger("state", 0);
        }
    }

    IEnumerator Fight()
    {
        float i = 0;

        // i sums frame times, so state 3 is held for just over one second, about 61 frames at 60
        // fps.
        while (i <= 1.0f)
        {
            anim.SetInteger("state", 3);
            yield return 0;
            i += Time.deltaTime;
        }
    }

    IEnumerator ShootSword()
    {
        float i = 0;

        // Same pattern as Fight, holding state 1 for about half a second.
        while (i <= 0.5)
        {
            anim.SetInteger("state", 1);
            yield return 0;
            i += Time.deltaTime;
        }
    }
}
