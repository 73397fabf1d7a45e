/*
 * Boss that runs a loop of coroutines. doAi waits 3 s, turns around, plays a sound and an
 * animation, and tweens toward the player's current x. The iTween completions vodone and vodone1
 * then move it to one of two fixed x positions and a random height before doAi starts again. A
 * hiding player who touches it damages it; otherwise the player loses a life. When shengming
 * reaches zero the loop stops, the boss is knocked away, and a level-finish object is spawned with
 * this level's bounds.
 */
using UnityEngine;
using System.Collections;

public class yingBossAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	private GameObject songzi;
	private GameObject levelfalish;
	private bool islive;
	public int shengming;
	private EnmeyController rr;
	private CharacterController cr;
	private bool isturn;
	
	private GameObject thplayer;
	private ThirdPersonControllers pl;
	
	// Use this for initialization
	void  Start (){
		// With 5 points, it takes five hits to die.
		shengming=5;
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		
		levelfalish=(GameObject)Resources.Load("levelfalishPrafab");
		
		thplayer=GameObject.Find("ThePlayer");
		StartCoroutine(doAi());
	}
	
	IEnumerator doAi(){
		yield return new WaitForSeconds(3f);
		// Once islive is false, the pending cycle ends here and the loop stops.
		if(islive){
			if(!isturn){
				isturn=true;
				// Each cycle turns 180 degrees and toggles isturn, so isturn stays matched to the
				// facing and to the x target that vodone picks.
				transform.Rotate(0,180,0);
			}else{
				isturn=false;
				transform.Rotate(0,180,0);
			}
			
			audio.Play();
			enAm.Play("f");
			iTween.MoveTo(gameObject,iTween.Hash("x",thplayer.transform.position.x,"y",0.7595606,"time",2,"EaseType","easeInOutQuad","onComplete","vodone"));	
		}
		
	}
	
	IEnumerator vodone(){
		enAm.Play("p");
		yield return new WaitForSeconds(0f);
		// isturn flips every cycle, so the boss alternates between the two x targets.
		if(!isturn){
			iTween.MoveTo(gameObject,iTween.Hash("x",51.6,"time",1.5,"EaseType","easeInOutQuad","onComplete","vodone1"));
		}else{
			
			iTween.MoveTo(gameObject,iTween.Hash("x",30.09861,"time",1.5,"EaseType","easeInOutQuad","onComplete","vodone1"));
		}
		
	}
	
	IEnumerator vodone1(){
		yield return new WaitForSeconds(0f);
		// The height is random between the two bounds.
		transform.position=new Vector3(transform.position.x,Random.Range(6.511474f,2.53337f),transform.position.z);
		StartCoroutine(doAi());
	}
	
	void  OnTriggerEnter ( Collider other  ){
		if(other.gameObject.tag=="Player" && islive==true){
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			if(!pl.ishided){
				pl.minuslife();
			}else{
				pl.hideattck();
				// The hiding player's h sets the knockback direction.
				behited(pl.h);
			}
			
		}
	}
	
	void  behited ( float xflag  ){
		shengming--;
		if(shengming<=0){
			islive=false;
			// Removing the iTween component stops any tween in progress, so the physics push below
			// is not overridden.
			Destroy(gameObject.GetComponent("iTween"));
			gameObject.AddComponent("Rigidbody");
			// With a tiny mass and no gravity, the force of 10 flings the body in a straight line.
			gameObject.rigidbody.mass=0.01f;
			gameObject.rigidbody.useGravity=false;
			gameObject.rigidbody.isKinematic=false;
			float tx;
			// A player moving left (xflag < 0) pushes the boss +x. Any other value, zero included,
			// pushes it -x.
			if(xflag<0){
				tx=10.0f;
			}else if(xflag>0){
				tx=-10.0f;
			}else{
				tx=-10.0f;
			}
			rr.enabled=false;
			cr.enabled=false;
			gameObject.rigidbody.AddForce (new Vector3 (tx,10, 0)) ;
			
			GameObject levelfalishcopy = (GameObject)Instantiate(levelfalish);
			levelfalish _levelfalish=(levelfalish)levelfalishcopy.GetComponent("levelfalish");
			_levelfalish.xleft=34.22837f;
			_levelfalish.xright=46.70199f;
			_levelfalish.ytop=8.390525f;
			_levelfalish.yfoot=-4.739604f;
		}else{
			// EnmeyController.behit clears isliving before sending behited. A boss that survives
			// the hit gets it back here.
			rr.isliving=true;
			StartCoroutine(shanshuo());
		}
	}
	
	IEnumerator shanshuo(){
		// Three off/on toggles 0.1 s apart make a 0.5 s blink that ends with the sprite visible.
		enAm.renderer.enabled=false;
		yield return new WaitForSeconds(0.1f);
		enAm.renderer.enabled=true;
		yield return new WaitForSeconds(0.1f);
		enAm.renderer.enabled=false;
		yield return new WaitForSeconds(0.1f);
		enAm.renderer.enabled=true;
		yield return new WaitForSeconds(0.1f);
		enAm.renderer.enabled=false;
		yield return new WaitForSeconds(0.1f);
		enAm.renderer.enabled=true;
		
	}
}
