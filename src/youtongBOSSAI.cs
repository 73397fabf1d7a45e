/*
 * Boss that slides 0.01 units left per frame and costs a player a life on physical contact while
 * alive. behited counts shengming down from 5. Non-lethal hits blink the sprite and restore
 * EnmeyController.isliving. The lethal hit disables both controllers, pushes the existing
 * rigidbody away from the player and spawns the level-finish object with this level's bounds.
 */
using UnityEngine;
using System.Collections;

public class youtongBOSSAI : MonoBehaviour {
	public tk2dSprite enAm;
	public float h;
	public int shengming;
	private EnmeyController rr;
	private CharacterController cr;
	
	private bool islive;
	private GameObject levelfalish;
	private ThirdPersonControllers pl;
	
	// Use this for initialization
	void  Start (){
		shengming=5;
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		
		levelfalish=(GameObject)Resources.Load("levelfalishPrafab");
	}
	
	// Update is called once per frame
	void  Update (){
		transform.position=new Vector3(transform.position.x-0.01f,transform.position.y,transform.position.z);
	}
	
	/// <summary>
	/// This is a collision callback, not a trigger, so it needs non-trigger colliders with a
	/// Rigidbody involved.
	/// </summary>
	void  OnCollisionEnter ( Collision other  ){
		if(other.gameObject.tag=="Player" && islive==true){
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			pl.minuslife();
		}
	}
	
	void  behited ( float xflag  ){
		shengming--;
		if(shengming<=0){
			islive=false;
			float tx;
			// xflag < 0 gives +10, and any other value, zero included, gives -10.
			if(xflag<0){
				tx=10.0f;
			}else if(xflag>0){
				tx=-10.0f;
			}else{
				tx=-10.0f;
			}
			rr.enabled=false;
			cr.enabled=false;
			// Unlike yingBossAI, this relies on a Rigidbody already present on the object.
			gameObject.rigidbody.AddForce (new Vector3 (tx,10, 0)) ;
			GameObject levelfalishcopy = (GameObject)Instantiate(levelfalish);
			levelfalish _levelfalish=(levelfalish)levelfalishcopy.GetComponent("levelfalish");
			_levelfalish.xleft=8.866702f;
			_levelfalish.xright=16.0f;
			_levelfalish.ytop=9.168395f;
			_levelfalish.yfoot=-2.356616f;
		}else{
			rr.isliving=true;
			StartCoroutine(shanshuo());
		}
	}
	
	IEnumerator shanshuo(){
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
