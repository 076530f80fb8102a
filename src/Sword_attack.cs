/*
 * Lets the sword's trigger hit only inside a window opened by Effective_time, which Update closes
 * after attack_time seconds. Inside the window, a Box is broken, target1 calls minus1 on blood1
 * and target2 calls minus1 on blood2.
 */
using UnityEngine;

public class Sword_attack : MonoBehaviour {
	
	private bool attack_damage = false;
	
	private float counting = 0.0f;
	public float attack_time = 0.8f;
	public GameObject blood1,blood2;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(attack_damage){
			counting+=Time.deltaTime;
			if(counting >= attack_time)
			{
				counting = 0.0f;
				attack_damage = false;
			}
		}
	}
	
	void OnTriggerEnter(Collider collision) {
		
		if(attack_damage && collision.gameObject.tag.Equals("Box")){
			collision.gameObject.GetComponent<Box_Controller>().box_broken();
		}
		if(attack_damage && collision.gameObject.tag.Equals("target1")){
			blood1.GetComponent<healthBar>().minus1();
			
		}
		if(attack_damage && collision.gameObject.tag.Equals("target2")){
			blood2.GetComponent<healthBar>().minus1();
		}
	}
	/// <summary>
	/// Calling this again mid-window doesn't reset counting, so the window still ends attack_time
	/// after it first opened.
	/// </summary>
	public void Effective_time(){
		attack_damage = true;
	}
}
