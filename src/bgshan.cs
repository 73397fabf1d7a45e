/*
 * Pushes the rigidbody once along x, with force x, on start.
 */
using UnityEngine;

public class bgshan : MonoBehaviour {
	public float x;
	void Start () {
		gameObject.rigidbody.AddForce(x,0,0);
	}
}
