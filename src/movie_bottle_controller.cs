/*
 * Shows one colour pair of left/right objects at a time, starting with the R pair. Pressing I, O
 * or P shows the R, G or B pair and hides the other four. Every branch sets all six objects, so
 * the result doesn't depend on what was shown before. If several keys go down in one frame, the
 * later checks win: P over O over I.
 */
using UnityEngine;

public class movie_bottle_controller : MonoBehaviour
{
    public GameObject Left_R, Right_R, Left_G, Right_G, Left_B, Right_B;
    // Start is called before the first frame update
    void Start()
    {
        Left_R.SetActive(true);
        Right_R.SetActive(true);
        Left_G.SetActive(false);
        Right_G.SetActive(false);
        Left_B.SetActive(false);
        Right_B.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            Left_R.SetActive(true);
            Right_R.SetActive(true);
            Left_G.SetActive(false);
            Right_G.SetActive(false);
            Left_B.SetActive(false);
            Right_B.SetActive(false);
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            Left_R.SetActive(false);
            Right_R.SetActive(false);
            Left_G.SetActive(true);
            Right_G.SetActive(true);
            Left_B.SetActive(false);
            Right_B.SetActive(false);
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            Left_R.SetActive(false);
            Right_R.SetActive(false);
            Left_G.SetActive(false);
            Right_G.SetActive(false);
            Left_B.SetActive(true);
            Right_B.SetActive(true);
        }
    }
}
