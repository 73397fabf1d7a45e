/*
 * At Start, speed pushes this projectile along its up axis. It reacts only to the player, and only
 * while both it and GlobalVar.isable are live. On that contact it takes a life, freezes, swaps its
 * sprite for the explosion animation and destroys itself 0.3 s later.
 */
using UnityEngine;
using System.Collections;

public class huoqiu1Script : MonoBehaviour {
	public float speed;
	public tk2dAnimatedSprite baoza;
	public tk2dAnimatedSprite Am;
	bool islive;
	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
		islive=true;
		gameObject.rigidbody.AddForce(transform.up*speed);
	}
	
	void OnTriggerEnter(Collider other) {
		Debug.Log(other.gameObject.tag);
		if (other.gameObject.tag == "Player"&&islive&&GlobalVar.isable) {
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
				pl.minuslife();
				islive=false;
			
			
			
			
			
			gameObject.rigidbody.isKinematic=true;
			Am.renderer.enabled = false;
			baoza.renderer.enabled = true;
			
			baoza.Play("explosion");
			StartCoroutine(ds());
		}
	}
	
	IEnumerator ds(){
		yield return new WaitForSeconds (.3f);
		Destroy (gameObject);
	}
}
