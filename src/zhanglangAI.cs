/*
 * Enemy whose doAi coroutine picks one of three actions each round and restarts itself while
 * islive holds. It either stands and throws a yuci to the side chosen by isturn, or walks left or
 * right for 2 s by setting h on EnmeyController. EnmeyController turns h into motion and calls
 * back run when trotting begins, and bepathreturn when its pathreturn is called. A single touch
 * from a hiding player kills it; otherwise the player loses a life.
 */
using UnityEngine;
using System.Collections;

public class zhanglangAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	public float h;
	private EnmeyController rr;
	private CharacterController cr;
	public GameObject yuci;
	private bool isturn;
	private bool islive;
	
	private ThirdPersonControllers pl;
	
	// Use this for initialization
	void  Start (){
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		StartCoroutine(doAi());
	}
	
	IEnumerator doAi(){
		if(islive){
			// The integer overload excludes 3, so 0, 1 and 2 each come up a third of the time.
			int t=Random.Range(0,3);
			if(t==0){
				h=0;
				// h = 0 puts EnmeyController into Idle, so the enemy stands still while throwing.
				rr.h=0;
				enAm.Play("diu");
				audio.Play();
				Quaternion rotation = Quaternion.identity;
				if(!isturn){
					// Rotating ±90 about z turns the projectile's up push to the side; isturn
					// picks which side.
					rotation.eulerAngles = new Vector3(0,0,90);
					Instantiate(yuci,  new Vector3(transform.position.x,transform.position.y,-0.5f), rotation);
				}else{
					rotation.eulerAngles = new Vector3(0,0,-90);
					Instantiate(yuci,  new Vector3(transform.position.x,transform.position.y,-0.5f), rotation);
				}
				yield return new WaitForSeconds(0.5f);
				enAm.Play("idle");
			}else if(t==1){
				isturn=false;
				h=-1;
				rr.h=-1;
				yield return new WaitForSeconds(2.0f);
			}else if(t==2){
				isturn=true;
				h=1;
				rr.h=1;
				yield return new WaitForSeconds(2.0f);
			}
			// Each round starts a fresh coroutine. After death, the islive check ends the chain.
			StartCoroutine(doAi());
		}
	}
	
	void  run (){
		enAm.Play("run");
	}
	
	/// <summary>
	/// Sent by EnmeyController.pathreturn; reverses walking direction and keeps isturn in step with
	/// it.
	/// </summary>
	void  bepathreturn ( bool pathlaoshu  ){
		h=h*-1;
		// For example, -1 becomes 1 and sets isturn to true. If h is 0 it stays 0 and isturn is
		// unchanged.
		if(h==1){
			isturn=true;
		}else if(h==-1){
			isturn=false;
		}
		rr.h=h;
	}
	
	void  OnTriggerEnter ( Collider other  ){
		if(other.gameObject.tag=="Player" && islive==true){
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			if(!pl.ishided){
				pl.minuslife();
			}else{
				pl.hideattck();
				behited(pl.h);
			}
		}
	}
	
	void  behited ( float xflag  ){
		// There is no hit count, so one hit kills.
		islive=false;
		float tx;
		if(xflag<0){
			tx=10.0f;
		}else if(xflag>0){
			tx=-10.0f;
		}else{
			tx=-10.0f;
		}
		rr.enabled=false;
		cr.enabled=false;
		// This needs a Rigidbody on the object. The push is +x when xflag < 0 and -x otherwise.
		gameObject.rigidbody.AddForce (new Vector3 (tx,10, 0)) ;
	}
}
