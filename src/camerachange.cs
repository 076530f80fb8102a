/*
 * Switches from cam0 to cam1 and cam2 together, showing object1 and object2. Click also hides
 * object3 and object4. Holding space does the same switch but leaves those two as they are. Awake
 * sets the starting view before any Start runs.
 */
using UnityEngine;

public class camerachange : MonoBehaviour
{
    public GameObject cam0, cam1, cam2, object1, object2,object3,object4;
    // Start is called before the first frame update
    void Start()
    {

    }
    void Awake()
    {
        cam0.SetActive(true);
        cam2.SetActive(false);
        cam1.SetActive(false);
        object2.SetActive(false);
        object1.SetActive(false);
    }
    public void Click()
    {
        cam0.SetActive(false);
        cam1.SetActive(true);
        object1.SetActive(true);
        cam2.SetActive(true);
        object2.SetActive(true);
        object3.SetActive(false);
        object4.SetActive(false);


    }
    void Update()
    {
        if (Input.GetKey("space"))
        {
            cam0.SetActive(false);
            cam1.SetActive(true);
            object1.SetActive(true);
            cam2.SetActive(true);
            object2.SetActive(true);


        }
    }
}
