/*
 * Runs an enemy that throws snowballs: doAi idles for a random 2.5 to 4.5 seconds, plays the
 * attack animation, and g throws three xueqiu projectiles 0.3 seconds apart, then doAi repeats
 * after 1.3 seconds. A player touch costs the player a life unless ishided is set, in which case
 * this enemy is knocked away and its movement disabled.
 */
using UnityEngine;
using System.Collections;

public class xuerenAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	EnmeyController rr;
	CharacterController cr;
	public float h;
	bool islive;
	GameObject xueqiu;
	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
		xueqiu=(GameObject)Resources.Load("enemies/xueqiu");
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		StartCoroutine(doAi());
	}
	
	IEnumerator doAi(){
		if(islive){
		   idle();
		   yield return new WaitForSeconds(Random.Range(2.5f,4.5f));
		   attack();
		   // g runs alongside doAi, so its 0.9 seconds of throws finish inside the 1.3 second
		   // wait.
		   StartCoroutine(g());
		   yield return new WaitForSeconds(1.3f);
		   StartCoroutine(doAi());
		}
		
	}
	void idle(){
		enAm.Play("idle");
	}
	IEnumerator g(){
		audio.Play();
		GameObject firexueqiu=(GameObject)Instantiate(xueqiu,transform.position,Quaternion.identity);
		// Forces are integers from -15 to -11 on x and 10 to 34 on y, so each ball flies left in
		// an arc of random height.
		firexueqiu.rigidbody.AddForce(Random.Range(-15,-10),Random.Range(10,35),0);
		yield return new WaitForSeconds(0.3f);
		GameObject firexueqiu1=(GameObject)Instantiate(xueqiu,transform.position,Quaternion.identity);
		firexueqiu1.rigidbody.AddForce(Random.Range(-15,-10),Random.Range(10,35),0);
		yield return new WaitForSeconds(0.3f);
		GameObject firexueqiu2=(GameObject)Instantiate(xueqiu,transform.position,Quaternion.identity);
		firexueqiu2.rigidbody.AddForce(Random.Range(-15,-10),Random.Range(10,35),0);
		yield return new WaitForSeconds(0.3f);
	}
	void attack(){
		enAm.Play("attack");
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
		rr.enabled=false;
		cr.enabled=false;
		rigidbody.AddForce(new Vector3(h,10f,0));
	}
	
}
