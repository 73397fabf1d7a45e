/*
 * Trap trigger: when an object tagged Player enters, it is moved 3 units down and the player
 * controller loses a life.
 */
using UnityEngine;

public class daijianScript : MonoBehaviour {
	private ThirdPersonControllers pl;
    // Use this for initialization
    void Start () {
        pl = (ThirdPersonControllers)GameObject.Find("ThePlayer").GetComponent("ThirdPersonControllers");



     }
	 
	 
	    private void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "Player") {
            // The two-argument Vector3 constructor sets z to 0.
            other.transform.position =new Vector3(other.transform.position.x,other.transform.position.y-3);
            pl.minuslife();
        }
    }
}
