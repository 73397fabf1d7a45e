/*
 * Drives a wandering enemy through its EnmeyController: every 2 seconds doAi picks whether to
 * stand still or walk at speed h, and a player touch either costs the player a life or, when the
 * player's ishided is set, knocks this enemy away and disables its movement.
 */
using UnityEngine;
using System.Collections;

public class sheAi : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	EnmeyController rr;
	CharacterController cr;
	public float h;
	bool islive;
	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		StartCoroutine(doAi());
	}
	
	IEnumerator doAi(){
		if(islive){
			int t=Random.Range(1,50);
			// Random.Range(1,50) yields 1 to 49, so t<10 covers 9 of 49 values, about an 18%
			// chance of stopping on each pass.
			if(t<10){
				rr.h=0;
			}else{
				rr.h=h;
			}
		}
		yield return new WaitForSeconds(2f);
		StartCoroutine(doAi());
		
	}
	void run(){
		enAm.Play("run");
	}
	void idle(){
		enAm.Play("idle");
	}
	void jump(){
		enAm.Play("jump");
	}
	void Hitzhangai(){
		rr.DoJump();
	}
	void bepathreturn(bool pathlaoshu){
		h=h*-1;
		rr.h=h;
	}
	void OnTriggerEnter(Collider other) {//触发
		if(other.gameObject.tag=="Player" && islive){//这里改成了player是因为Player碰触，Tag里面必须是Player预设，不然会找不到
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			if(!pl.ishided){
				pl.minuslife();
			}else{
				pl.hideattck();
				behited(pl.h);
			}
		}
	}
	void behited(float xflag){
		islive=false;
		float h;
		if(xflag<0){
			h=10f;
		}else if(xflag>0){
			h=-10f;
		}
		else{
			h=-10f;
		}
		rr.isliving=false;
		rr.enabled=false;
		cr.enabled=false;
		rigidbody.AddForce(new Vector3(h,10f,0));
	}
	
}
