/*
 * Spins about z without end and, on touching the player while GlobalVar.isable is set, costs a
 * life or triggers the hide attack, then destroys itself.
 */
using UnityEngine;

public class pingguoScript : MonoBehaviour {
	int r;
	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
		// Each 2 s step adds r degrees, so r = 90 turns 45° per second; the sign of r sets the
		// direction and 0 leaves it still.
		r= Random.Range(-360,360);
		iTween.RotateAdd (gameObject, iTween.Hash ("z", r, "time", 2, "easetype", "linear", "onComplete", "vodone"));
	}
	
	void vodone(){
		iTween.RotateAdd (gameObject, iTween.Hash ("z", r, "time", 2, "easetype", "linear", "onComplete", "vodone"));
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
