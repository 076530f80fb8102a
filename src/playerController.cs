/*
 * Chooses player1's animation state and attacks each frame while time_int from timefunction's 倒數計時
 * component is above zero. E comes first: it starts Fight, plays music on the AudioSource and
 * opens the sword's damage window. Otherwise R or T sets state 1 and starts ShootSword. Otherwise
 * W, A, S or D sets 2, and with no key held the state is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playerController : MonoBehaviour {

    /// <summary>Rigidbody物理情報の保持</summary>
    private Rigidbody rbody3D;
    private int shootCount;
    private bool isShoot;
	public AudioClip music;
    private float fight_Cd,sword_Cd;
    private float time;
	public int Timecount;
	public GameObject timefunction;
	public GameObject sword;
	
    // Animation
    // idle, walk, sword, 
    private Animator anim;

    // Use this for initialization
    private void Start() {
        rbody3D = gameObject.GetComponent<Rigidbody>();

        // アニメーション
        anim = gameObject.GetComponent<Animator>();
        shootCount = 0;
        isShoot = false;
		Timecount = timefunction.GetComponent<倒數計時>().time_int;
    }

    // Update is called once per frame
    private void Update() {
		Timecount = timefunction.GetComponent<倒數計時>().time_int;
		if(Timecount > 0)
        {
			time += Time.deltaTime;
			fight_Cd += Time.deltaTime;
			sword_Cd += Time.deltaTime;
			if(Input.GetKey(KeyCode.E)){
				// GetKey is true on every held frame, so holding E starts a new Fight and restarts
				// the clip each frame.
				StartCoroutine(Fight());
				fight_Cd = 0.0f;
				GetComponent<AudioSource>().clip = music;
				GetComponent<AudioSource>().Play();
				sword.GetComponent<Sword_attack>().Effective_time();
				
			}
			else if(Input.GetKey(KeyCode.R) || Input.GetKey(KeyCode.T)){
				anim.SetInteger("state", 1);	
				StartCoroutine(ShootSword());
				sword_Cd = 0.0f;
			}
			else if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
			{
				anim.SetInteger("state", 2);
			}
			else{
				anim.SetInteger("state", 0);
			}
		}	
	}
    /// <summary>
    /// Coroutines resume after Update, so this keeps state 3 over whatever Update sets for about
    /// one second.
    /// </summary>
    private IEnumerator Fight(){
		float i = 0;
		while (i <= 1)
		{
			anim.SetInteger("state", 3);
			yield return 0;
			i += Time.deltaTime;
		}
    }
	
	private IEnumerator ShootSword()
    {
		float i = 0.0f;
		while(i <= 0.5)
        {
			anim.SetInteger("state", 1);
			yield return 0;
			i += Time.deltaTime;
        }
    }
}
