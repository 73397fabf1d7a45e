/*
 * Moves an enemy along h through EnmeyController, jumping at random or on meeting an obstacle. One
 * hidden-state contact with the player kills it. Start copies h to the controller, and
 * bepathreturn reverses both copies.
 */
using UnityEngine;
using System.Collections;

public class laoshuAi : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	public float h;
	EnmeyController rr;
	CharacterController cr;
	bool islive;

	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		rr.h=h;
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		StartCoroutine(doAi());
	}
	
	IEnumerator doAi(){
		if (islive) {
			// t is 1, 2 or 3 because the maximum is excluded, so the enemy jumps on about one
			// check in three.
			int t = Random.Range (1, 4);
			if (t == 2) {
				rr.DoJump ();
			}
		}

		yield return new WaitForSeconds (1f);
		StartCoroutine(doAi());

		
	}
	void run(){
		enAm.Play("run");
	}
	void jump(){
		enAm.Play("jump");
	}
	void Hitzhangai(){//撞到障碍物

		rr.DoJump();
	}
	void bepathreturn(bool pathlaoshu){//碰到方向转换
	// Only path markers with pathlaoshu set turn this enemy around.
	if(pathlaoshu){
		h=h*-1;
		rr.h=h;
	}
	}


	void OnTriggerEnter (Collider other) {//when it encounters Player
		if (other.gameObject.tag == "Player"&&islive) {
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			if(!pl.ishided){
				
				
			 	pl.minuslife();
			}else{
				pl.hideattck();
				behited(pl.h);
			}
			
		}
	}

	 void behited (float xflag){

		islive = false;
			float tx = 0;
			if (xflag < 0) {
				tx = 10;
			} else if (xflag > 0) {
				tx = -10;
			} else {
				tx = -10;
			}
		rr.isliving=false;
			
			rr.enabled=false;
			cr.enabled=false;
		
			gameObject.rigidbody.AddForce (new Vector3 (tx, 10f, 0.0f));

	}
}
