using UnityEngine;

public class Camera_Character : MonoBehaviour {
    // Start is called before the first frame update
    private Animator anim;
    void Start()
    {
        anim = GetComponent<Animator>();
        // Plays Character_movie from its start on the base layer, once, when enabled.
        anim.Play("Character_movie", 0, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
