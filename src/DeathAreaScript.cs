using UnityEngine;

public class DeathAreaScript : MonoBehaviour {
	ThirdPersonControllers thrtep;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			
			
			thrtep=(ThirdPersonControllers)other.GetComponent("ThirdPersonControllers");
			// The player dies here only if still alive and only while GlobalVar.isable is set.
			if(thrtep.isliving && GlobalVar.isable){
				
				thrtep.death();
			}
		}
	}
}
