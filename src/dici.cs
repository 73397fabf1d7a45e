/*
 * Takes one life from any object tagged Player each time it enters, with no other check.
 */
using UnityEngine;

public class dici : MonoBehaviour {
	 ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
	
	}
	

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			pl.minuslife();
		}
	}
}
