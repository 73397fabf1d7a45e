using UnityEngine;

public class DestroyAny : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Destroys whatever enters the trigger, with no tag check.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		Destroy(other.gameObject);
	}
}
