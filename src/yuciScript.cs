/*
 * Projectile that gives its rigidbody a unit push along its own up axis at Start. When it touches
 * the player while GlobalVar.isable is true, it takes a life from a visible player or calls
 * hideattck on a hiding one, then destroys itself.
 */
using UnityEngine;

public class yuciScript : MonoBehaviour {
	
	
	private ThirdPersonControllers pl;
	private bool islive;
	public bool isleft;
	// Use this for initialization
	void  Start (){
		islive=true;
		
		gameObject.rigidbody.AddForce (transform.up * 1) ;
		
	}
	
	// Update is called once per frame
	void  Update (){
	}
	
	void  OnTriggerEnter ( Collider other  ){
		if(other.gameObject.tag=="Player" && GlobalVar.isable==true){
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
