/*
 * Runs a ghost that patrols a 7-unit strip around its start point, changing direction or idling
 * every 3 s. On a 5 s cycle it fades out and back in. While faded it is untagged, so triggers that
 * look for the enemy tag skip it, and behited ignores hits. Otherwise a hidden-state contact from
 * the player knocks it away.
 */
using UnityEngine;
using System.Collections;

public class ghostAII : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	public float h;
	public float leftx;
	public float rightx;
	private Transform myTransform;
	EnmeyController rr;
	CharacterController cr;
	bool islive;
	bool ishide;
	bool isfirst;
	ThirdPersonControllers pl;
	
	// Use this for initialization
	void Start () {
		isfirst=true;
		myTransform = transform; 
		// A ghost starting at x = 10 patrols from 6.5 to 13.5.
		leftx=transform.position.x-3.5f;
		rightx=leftx+7f;
		islive=true;
		ishide=false;
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		rr.h=-1;
		StartCoroutine(dohide());
		StartCoroutine(doAi());
	}
	
	IEnumerator doAi(){
		if (islive) {
			// t is -1, 0 or 1. A 0 idles the ghost, except on the first pass, where isfirst turns
			// it into a move right.
			int t=Random.Range(-1,2);
			if(t==-1){
				rr.h=t;
				
				run();
			}else if(t==1){
				
				rr.h=1;
				run();
			}else if(!isfirst){
				rr.h=0;
				enAm.Play("idle");
				
			}else{
				isfirst=false;
				rr.h=1;
				run();
						}
		}
		
		yield return new WaitForSeconds (3f);
		StartCoroutine(doAi());
		
		
	}
	void run(){
		enAm.Play("flying");
	}
	IEnumerator dohide(){
		if(ishide){
			ishide=false;
			gameObject.tag = "enemy";
			iTween.ValueTo(gameObject, iTween.Hash("from", .08f, "to", 1f, "time", 1, "onUpdate", "alphaTween"));

		}else{
			ishide=true;
			gameObject.tag = "Untagged";
			iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", .08f, "time", 1, "onUpdate", "alphaTween"));
		}
		yield return new WaitForSeconds (5f);
		StartCoroutine(dohide());
	}
	void alphaTween(float val){
		enAm.color=new Color(1f,1f,1f,val);
	}
	// Update is called once per frame
	void  Update () {
		// Turns the ghost back whenever it passes leftx or rightx, overriding any direction doAi
		// chose.
		if (myTransform.position.x < leftx) {
			rr.h = 1;
		}else if (myTransform.position.x > rightx) { 
			rr.h = -1; 
		} 
	}
	void  OnTriggerEnter (Collider other) {//when it encounters Player
		if (other.gameObject.tag == "Player"&&islive) {
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			if(!pl.ishided){
				
				
				pl.minuslife();
			}else {
				pl.hideattck();
				behited(pl.h);
			}
		}
	}
	void  behited (float xflag){
		if(!ishide){
			islive=false;
			float tx=0;
			if(xflag<0){
				tx=10;
			}else if(xflag>0){
				tx=-10;
			}else{
				tx=-10;
			}
			rr.enabled=false;
			cr.enabled=false;
			gameObject.rigidbody.AddForce(new Vector3(tx,10f,0.0f));
		}
	}
}
