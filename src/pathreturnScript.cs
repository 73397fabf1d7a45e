/*
 * Passes its pathlaoshu flag to EnmeyController.pathreturn on any object tagged enemy that enters.
 */
using UnityEngine;

public class pathreturnScript : MonoBehaviour {
	EnmeyController rr;
	public bool pathlaoshu;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "enemy") {
			rr=(EnmeyController)other.gameObject.GetComponent("EnmeyController");
			rr.pathreturn(pathlaoshu);
		}
	}
}
