/*
 * Moves player2 from the Horizontalplayer2 and Verticalplayer2 axes, with no boost methods. Each
 * FixedUpdate re-reads time_int from timefunction's 倒數計時 component and only turns and moves while
 * it is above zero. Input is scaled by speed and by Time.deltaTime, which is the fixed step here.
 */
using UnityEngine;

public class Player_move2 : MonoBehaviour {
	public GameObject player2;
	public Rigidbody rb;
	public float speed = 40.0f;
	public float thrust = 1.0f;
	public float horizontalSpeed = 2.0f;
	public float verticalSpeed = 2.0f;
	public int Timecount;
	public GameObject timefunction;
	// Use this for initialization
	void Start ()
	{
		rb = GetComponent<Rigidbody> ();
		Timecount = timefunction.GetComponent<倒數計時>().time_int;

	}
	
	void FixedUpdate ()
	{
		Timecount = timefunction.GetComponent<倒數計時>().time_int;
		if(Timecount > 0)
        {
			float axisMoveHori, axisMoveVerti;
			
			// 方向控制
			axisMoveHori = Input.GetAxis("Horizontalplayer2")*speed*Time.deltaTime;
			axisMoveVerti = Input.GetAxis("Verticalplayer2")*speed*Time.deltaTime;
			player2.transform.Rotate(0,axisMoveHori,0,Space.Self);
			player2.transform.Translate(0,0,axisMoveVerti);
		}
		
	}
}
