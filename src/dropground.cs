/*
 * When the player enters this platform's trigger, waits one second and then hands its rigidbody to
 * the physics engine.
 */
using UnityEngine;
using System.Collections;

public class dropground : MonoBehaviour {
    // Use this for initialization
    void Start () {
     }
	 
    private void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "Player") {
                StartCoroutine(dodown());
         }
     }
	IEnumerator dodown () {
       yield return new WaitForSeconds(1);
           gameObject.rigidbody.isKinematic = false;
        // A zero force adds no push. The motion comes from clearing isKinematic.
        gameObject.rigidbody.AddForce(new Vector3(0,0,0));
     }
   
}
