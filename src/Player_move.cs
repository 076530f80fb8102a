/*
 * Drives player1 while time_int from the 倒數計時 component on timefunction is above zero. The
 * horizontal axis turns around local y and the vertical axis moves forward. event_bottles calls
 * speedup and reset_speed.
 */
using UnityEngine;

public class Player_move : MonoBehaviour {
	public GameObject player1;
	public Rigidbody rb;
	public float speed = 40.0f;
	public float thrust = 1.0f;
	public float horizontalSpeed = 2.0f;
	public float verticalSpeed = 2.0f;
	private float current_speed;
	private int speedup_ture_false;
	public int Timecount;
	public GameObject timefunction;
	// Use this for initialization
	void Start ()
	{
		current_speed = speed;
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
			axisMoveHori = Input.GetAxis("Horizontalplayer1")*speed*Time.deltaTime;
			axisMoveVerti = Input.GetAxis("Verticalplayer1")*speed*Time.deltaTime;
			player1.transform.Rotate(0,axisMoveHori,0,Space.Self);
			player1.transform.Translate(0,0,axisMoveVerti);
		}
		
	}
	public void speedup(float scale)
    {
		// The flag stops stacking. A second boost would save the boosted speed as current_speed,
		// e.g. 40 → 80 then saving 80, so reset_speed would no longer return to 40.
		if (speedup_ture_false == 0)
		{
			current_speed = speed;
			speed *= scale;
			speedup_ture_false = 1;
		}
    }
	public void reset_speed()
    {
		speed = current_speed;
		speedup_ture_false = 0;
    }
}
