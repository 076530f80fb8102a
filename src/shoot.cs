/*
 * While time_int from timefunction's 倒數計時 component is above zero, holding T spawns BulletPrefab2
 * at this transform at most once per 15 seconds. time2 starts at 0, so the first shot also waits
 * over 15 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class shoot : MonoBehaviour {

    // Use this for initialization
    public GameObject BulletPrefab2;
	public float destroyTime = 3f;
    float time2;
	public int Timecount;
	public GameObject timefunction;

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
			time2 += Time.deltaTime;
			if (Input.GetKey(KeyCode.T) && time2 > 15f )
			{
				Instantiate(BulletPrefab2, this.transform.position, this.transform.rotation);
				time2 = 0;
			}
		}
        
    }
}
