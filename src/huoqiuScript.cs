/*
 * At Start, speed pushes this projectile along its up axis. When it hits the player it takes a
 * life, freezes, explodes and destroys itself 0.3 s later.
 */
using UnityEngine;
using System.Collections;

public class huoqiuScript : MonoBehaviour {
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
		}else if (other.gameObject.tag != "enemy"&&other.gameObject.tag != "SongZi"&&other.gameObject.tag != "CubeThing"&&other.gameObject.tag != "throwc") {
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
