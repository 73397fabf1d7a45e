/*
 * Runs a boss that follows the player and throws projectiles. Start waits 3 seconds before doAi,
 * which loops through 2 seconds of running, while Update steers rr.h toward the player's x and
 * eases y toward the player's height. It then pauses running for three volleys of huoqiu 0.8
 * seconds apart and plays a looping cry before it restarts. Hits come through behited, which
 * counts down shengming and flashes the sprite while ignoring further hits for a while. On the
 * last hit it knocks the boss away and spawns the level-finish object.
 */
using UnityEngine;
using System.Collections;

public class wenziBossAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	EnmeyController rr;
	CharacterController cr;
	public float h;
	public GameObject huoqiu;
	public AudioClip diua;//丢吗
	public AudioClip jiaoa;//叫吗
	Vector3 tps;
	GameObject levelfalish;
	bool islive;
	public int shengming;
	bool isrun;
	bool isturn;
	
	bool ishide;//被击中时隐藏
	GameObject theplayer;
	private float smoothTime = 0.38f;
    private Vector3 yVelocity = Vector3.zero;
	IEnumerator Start () {
		theplayer=GameObject.Find("ThePlayer");
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		levelfalish=(GameObject)Resources.Load("levelfalishPrafab");
		isrun=true;
		ishide=false;
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		isturn=false;
		yield return new WaitForSeconds (3);
		StartCoroutine(doAi());
	}
	
	/// <summary>
	/// Each pass starts doAi again as a new coroutine rather than looping, so once islive is false
	/// the next pass ends without scheduling another.
	/// </summary>
	IEnumerator doAi(){
		if(islive){
			//跟踪玩家
			isrun=true;
			yield return new WaitForSeconds (2);
			isrun=false;
			StartCoroutine(g());
			yield return new WaitForSeconds (0.8f);
			enAm.Play("run");
			StartCoroutine(g());
			yield return new WaitForSeconds (0.8f);
			enAm.Play("run");
			StartCoroutine(g());
			yield return new WaitForSeconds (0.8f);
			audio.clip=jiaoa;
			audio.loop=true;
			audio.Play();
			enAm.Play("run");
			isrun=true;
			StartCoroutine(doAi());
		}
	}
	IEnumerator g(){
		audio.clip=diua;
		audio.loop=false;
		audio.Play();
		enAm.Play("attack");
		fashe();
	    
		yield return null;
	}
	
	void fashe(){
		Quaternion _quaternion= Quaternion.identity;
		// Update sets isturn to false when the boss last moved left and true when it moved right,
		// so the projectile is rotated 90 or -90 degrees about z to match.
		if(!isturn){
			_quaternion.eulerAngles=new Vector3 ( 0f, 0f, 90f);
		}else{
			_quaternion.eulerAngles=new Vector3 ( 0f, 0f, -90f);
		}
		Instantiate(huoqiu,transform.position,_quaternion);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(islive){
			if(isrun){
			  bool moved=false;
			  if(theplayer.transform.position.x<transform.position.x){
			  		if(transform.position.x>30.30735){
						rr.h=-1;
				      	isturn=false;
				      	moved=true;
				  	}
				  	
			  }
			  if(!moved && theplayer.transform.position.x>transform.position.x){
			  		if(transform.position.x<34.39750){
						rr.h=1;
				      	isturn=true;
				      	moved=true;
				  	}
				  	
			  }
			  if(!moved){
			  	rr.h=0;
			  }
			  // Vertical following only starts when the player is more than 0.5 above or below,
			  // and the target is 1.5 further that way; SmoothDamp keeps its speed in yVelocity
			  // between frames, so that field must persist.
			  if(theplayer.transform.position.y<transform.position.y-0.5f){
			  	
			  	    tps=new Vector3(transform.position.x,transform.position.y-1.5f,transform.position.z);
					transform.position=Vector3.SmoothDamp(transform.position, tps, ref yVelocity, smoothTime);
			  	
				}else if(theplayer.transform.position.y>transform.position.y+0.5f){
			  	
				      tps=new Vector3(transform.position.x,transform.position.y+1.5f,transform.position.z);
					transform.position=Vector3.SmoothDamp(transform.position, tps, ref yVelocity, smoothTime);
			    }
			 }else{
			 	rr.h=0;
			 }
	   }
	}
	void behited(float xflag){
		if(!ishide&&islive){
			shengming--;
			// Counts down from the inspector value; with 3, the third hit reaches 0 and ends the
			// fight, while earlier hits start shanshuo.
			if(shengming==0){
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
				
				GameObject levelfalishcopy=(GameObject)Instantiate(levelfalish);
				levelfalish _levelfalish=(levelfalish)levelfalishcopy.GetComponent("levelfalish");
				_levelfalish.xleft=35.86513f;
				_levelfalish.xright=42.94007f;
				_levelfalish.ytop=10.65539f;
				_levelfalish.yfoot=-1.544685f;
			}else{
				rr.isliving=true;
				StartCoroutine(shanshuo());
			}
		}
	}
	IEnumerator shanshuo (){
			// ishide stays true for the 1 second of flashing plus 2 more seconds, and behited
			// ignores every hit while it is set.
			ishide=true;
			enAm.renderer.enabled=false;
			yield return new WaitForSeconds (0.1f);
			enAm.renderer.enabled=true;
			yield return new WaitForSeconds (0.1f);
			enAm.renderer.enabled=false;
			yield return new WaitForSeconds (0.1f);
			enAm.renderer.enabled=true;
			yield return new WaitForSeconds (0.1f);
			enAm.renderer.enabled=false;
			yield return new WaitForSeconds (0.1f);
			enAm.renderer.enabled=true;
			yield return new WaitForSeconds (0.1f);
			enAm.renderer.enabled=false;
			yield return new WaitForSeconds (0.1f);
			enAm.renderer.enabled=true;
			yield return new WaitForSeconds (0.1f);
			enAm.renderer.enabled=false;
			yield return new WaitForSeconds (0.1f);
			enAm.renderer.enabled=true;
			rr.isliving=true;
			yield return new WaitForSeconds (2);
			ishide=false;
	}
}
