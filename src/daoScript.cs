/*
 * Pushes itself along its up axis at Start. When it meets the player while GlobalVar.isable is
 * set, it costs a life or triggers the hide attack, then destroys itself.
 */
using UnityEngine;

public class daoScript : MonoBehaviour {
	ThirdPersonControllers pl;
	bool islive;
	public bool isleft;
	// Use this for initialization
	void Start () {
		islive = true;
		gameObject.rigidbody.AddForce(transform.up*3f);
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player"&&GlobalVar.isable) {
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			if(!pl.ishided){
				
				
				pl.minuslife();
			}else{
				pl.hideattck();
				
			}
			Destroy(gameObject);
		}
	}
}
