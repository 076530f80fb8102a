/*
 * Fires two bullet types while time_int from timefunction's 倒數計時 component is above zero. N spawns
 * BulletPrefab at most every 5 s, and M spawns BulletPrefab2 at most every 15 s. Both timers start
 * at 0 and run regardless, so each first shot waits its full delay.
 */
using UnityEngine;
using UnityEngine.UI;
public class shoot2 : MonoBehaviour {

    // Use this for initialization
    public GameObject BulletPrefab;
    public GameObject BulletPrefab2;
	public float destroyTime = 3f;
    float time1,time2;
	public int Timecount;
	public GameObject timefunction;
    public delegate void GameDelegate();
    public static event GameDelegate shoot1;
    private void Start()

    {
		Timecount = timefunction.GetComponent<倒數計時>().time_int;

    }

    // Update is called once per frame
    private void Update()

    {
		Timecount = timefunction.GetComponent<倒數計時>().time_int;
		if(Timecount > 0)
        {
			time1 += Time.deltaTime;
			time2 += Time.deltaTime;
			if (Input.GetKey(KeyCode.N))
			{
				if(time1 > 5f){
					Instantiate(BulletPrefab, this.transform.position, this.transform.rotation);
					time1 = 0;
				}
				
			}
			else if (Input.GetKey(KeyCode.M) && time2 > 15f )
			{
				Instantiate(BulletPrefab2, this.transform.position, this.transform.rotation);
				time2 = 0;
			}
		}
        
    }
}
