using UnityEngine;

/// <summary>
/// A block (tag "CubeThing") the player carries and throws. Thrown, it hits the first enemy it
/// touches and is used up.
/// </summary>
public class TheCubeThingScript : MonoBehaviour {
	public bool isattck;
	public bool ishide;

	void OnTriggerEnter(Collider other){
		if(isattck && other.gameObject.tag == "enemy"){
			isattck = false;
			EnmeyController rr = (EnmeyController)other.GetComponent("EnmeyController");
			rr.behit(rigidbody.velocity.x);
			Destroy(gameObject);
		}
	}
}
