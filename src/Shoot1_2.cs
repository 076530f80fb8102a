using UnityEngine;

public class Shoot1_2 : MonoBehaviour
{
    // Start is called before the first frame update
    public float destroyTime = 3f;
    public GameObject BulletPrefab;
    /// <summary>
    /// Starting at 5 means the first frame already exceeds 5, so the first R shot is immediate.
    /// </summary>
    private float time1 = 5f;
	public int Timecount;
	public GameObject timefunction;
    private void Start()

    {
		Timecount = timefunction.GetComponent<倒數計時>().time_int;

	}
	
    // Update is called once per frame
    void Update()
    {
		Timecount = timefunction.GetComponent<倒數計時>().time_int;
		if(Timecount > 0)
        {
			time1 += Time.deltaTime;
			if (Input.GetKey(KeyCode.R) && time1 > 5f)
			{
				GameObject bullet = Instantiate(BulletPrefab, this.transform.position, this.transform.rotation);
				// Each bullet is removed 2 s after spawning.
				Destroy(bullet, 2f);
				time1 = 0;
			}
		}
    }
}
