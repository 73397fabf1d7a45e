/*
 * Kills any object tagged Player that enters this trigger, but only while that player is alive and
 * GlobalVar.isable is set.
 */
using UnityEngine;

public class DeathAreaScript : MonoBehaviour {
	ThirdPersonControllers pl;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			
			
			pl=(ThirdPersonControllers)other.GetComponent("ThirdPersonControllers");
			if(pl.isliving && GlobalVar.isable){
				
				pl.death();
			}
		}
	}
}
