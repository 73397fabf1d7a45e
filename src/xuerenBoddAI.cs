/*
 * Runs a boss with two stances toggled at random. doAi draws 0 to 3 on each pass: 2 switches
 * stance, jumping when canjumpdown is false and otherwise setting z to -0.5 and clearing it. 3
 * attacks, with three arcing xueqiu when canjumpdown is set or two straight gravity-free xueqiu
 * 1.5 seconds apart when not; 0 and 1 do nothing. Every pass then waits a second and restarts. A
 * player touch works as with the other enemies, with shengming starting at 5 and the last hit
 * spawning the level-finish object.
 */
using UnityEngine;
using System.Collections;

public class xuerenBoddAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	GameObject huoqiu;
	GameObject songzi;
	GameObject levelfalish;
	bool islive;
	public int shengming;
	bool canjumpdown;
	public AudioClip diua;
	public AudioClip jiaoa;
	EnmeyController rr;
	CharacterController cr;
	GameObject testout;
	GameObject xueqiu;
	Vector3 huoqiutras;
	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
		shengming=5;
		xueqiu=(GameObject)Resources.Load("enemies/xueqiu");
		canjumpdown=false;
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		levelfalish=(GameObject)Resources.Load("levelfalishPrafab");
		StartCoroutine(doAi());
	}
	
	IEnumerator doAi(){
		if(islive){
			int t=Random.Range(0,4);
			if(t==2){
				if(!canjumpdown){
					canjumpdown=true;
					rr.DoJump();
				}else{
					gameObject.transform.position=new Vector3(transform.position.x,transform.position.y,-0.5f);
					canjumpdown=false;
				}
				yield return new WaitForSeconds(2);
			}else if(t==3){
				if(canjumpdown){
					audio.clip=jiaoa;
					audio.Play();
					attackA();
					GameObject firexueqiu=(GameObject)Instantiate(xueqiu,transform.position,Quaternion.identity);
					firexueqiu.rigidbody.AddForce(Random.Range(-15,-10),Random.Range(10,35),0);
					yield return new WaitForSeconds(0.3f);
					GameObject firexueqiu1=(GameObject)Instantiate(xueqiu,transform.position,Quaternion.identity);
					firexueqiu1.rigidbody.AddForce(Random.Range(-15,-10),Random.Range(10,35),0);
					yield return new WaitForSeconds(0.3f);
					GameObject firexueqiu2=(GameObject)Instantiate(xueqiu,transform.position,Quaternion.identity);
					firexueqiu2.rigidbody.AddForce(Random.Range(-15,-10),Random.Range(10,35),0);
				}else{
					// Straight shots start 0.6 below the boss, have gravity turned off and get a
					// flat -15 x force, so they travel level to the left.
					huoqiutras=new Vector3(transform.position.x,transform.position.y-0.6f,transform.position.z);
					attack();
					audio.clip=diua;
					audio.Play();
					GameObject firexueqiu=(GameObject)Instantiate(xueqiu,huoqiutras,Quaternion.identity);
					firexueqiu.rigidbody.useGravity=false;
					firexueqiu.rigidbody.AddForce(-15,0,0);
					yield return new WaitForSeconds(1.5f);
					audio.Play();
					GameObject firexueqiu1=(GameObject)Instantiate(xueqiu,huoqiutras,Quaternion.identity);
					firexueqiu1.rigidbody.useGravity=false;
					firexueqiu1.rigidbody.AddForce(-15,0,0);
				}
			}
			// This wait follows every branch, so a pass lasts 1 second, 1.6 or 2.5 after an
			// attack, or 3 after a stance change.
			yield return new WaitForSeconds(1);
			StartCoroutine(doAi());
		}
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
	/// <summary>
	/// Each hit costs one life, and the &lt;=0 check still ends the fight if the count drops below
	/// zero; hits that leave it alive flash the sprite three times over about 0.5 seconds.
	/// </summary>
	void behited(float xflag){
		shengming--;
		if(shengming<=0){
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
				// A pl.h below zero pushes right with (10,10,0); zero or positive pushes left with
				// (-10,10,0).
				rigidbody.AddForce(new Vector3(h,10f,0));
				
				GameObject levelfalishcopy=(GameObject)Instantiate(levelfalish);
				levelfalish _levelfalish=(levelfalish)levelfalishcopy.GetComponent("levelfalish");
				_levelfalish.xleft=8.866702f;
				_levelfalish.xright=16.00f;
				_levelfalish.ytop=9.168395f;
				_levelfalish.yfoot=-2.356616f;
			}else{
				rr.isliving=true;
				StartCoroutine(shanshuo());
			}
	}
	IEnumerator shanshuo (){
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
	}
	void jump(){
		enAm.Play("jump");	
	}
	void idle(){
		enAm.Play("idle");	
	}
	void attack(){
		enAm.Play("attack");	
	}
	void attackA(){
		enAm.Play("attackA");	
	}
}
