using UnityEngine;

public class Camera_Controlelr : MonoBehaviour
{
    // Start is called before the first frame update
    private Animator anim;
    void Start()
    {
        anim = GetComponent<Animator>();
        // Plays Enviroment_Camera from time zero on the base layer, once, when enabled.
        anim.Play("Enviroment_Camera", 0, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
