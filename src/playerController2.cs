/*
 * Chooses player2's animation state and attacks while time_int from timefunction's 倒數計時 component
 * is above zero. B starts Fight, plays music and opens the sword's damage window. Otherwise N or M
 * sets state 1 and starts ShootSword. Otherwise an arrow key sets 2, and with none held the state
 * is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playerController2 : MonoBehaviour {
	bool isShoot = true;
    /// <summary>Rigidbody物理情報の保持</summary>
    private Rigidbody rbody3D;
    private int shootCount;
    public GameObject sword;
    private float fight_Cd, sword_Cd;
	public AudioClip music;

    private float time;

    public int Timecount;
	public GameObject timefunction;
    
	// Use this for initialization
	void Start () {
		rbody3D = gameObject.GetComponent<Rigidbody>();
		// Animation
		anim = gameObject.GetComponent<Animator>();

		shootCount = 0;
		isShoot = false;
		Timecount = timefunction.GetComponent<倒數計時>().time_int;
	}
	
	// Update is called once per frame
	void Update () {
		Timecount = timefunction.GetComponent<倒數計時>().time_int;
		if(Timecount > 0)
        {	
			time += Time.deltaTime;
			fight_Cd += Time.deltaTime;
			sword_Cd += Time.deltaTime;
			// Held B retriggers every frame: each frame brings another Fight coroutine, a
			// restarted clip and a reopened damage window.
			if(Input.GetKey(KeyCode.B)){
				StartCoroutine(Fight());
				fight_Cd = 0.0f;
				GetComponent<AudioSource>().clip = music;
				GetComponent<AudioSource>().Play();
				sword.GetComponent<Sword_attack>().Effective_time();
			}
			else if(Input.GetKey(KeyCode.N) || Input.GetKey(KeyCode.M)){
				anim.SetInteger("state", 1);	
				StartCoroutine(ShootSword());
				sword_Cd = 0.0f;
			}
			else if(Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
			{
				anim.SetInteger("state", 2);
			}
			else{
				anim.SetInteger("state", 0);
			}
		}
	}

	void OnCollisionEnter(Collision collision) {
	}
	// Animation
    // idle, walk, sword, 
    private Animator anim;
    
    /// <summary>
    /// Each running copy sets state 3 after Update every frame for about one second, so it
    /// overrides the walk or idle state Update picks.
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
	/// <summary>
	/// Overlapping copies started on held N or M stack up and each holds state 1 for half a second.
	/// </summary>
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
