/*
 * Runs a boss that moves between two spots along iTween paths. doAi picks at random: dojiao moves
 * along path B if needed and spawns five laoshu enemies a second apart, dodiu moves along path A
 * if needed and throws three pingguo projectiles, or it waits a second; each branch calls doAi
 * again when done. canjumpdown records which path was used last, so the move is skipped when the
 * boss is already there. A player touch hurts the player or, when ishided is set, takes one of
 * five lives, ending with a knockback and the level-finish object.
 */
using UnityEngine;
using System.Collections;

public class xingxingBossAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	GameObject huoqiu;
	GameObject songzi;
	GameObject levelfalish;
	bool islive;
	public int shengming;
	GameObject laoshu;
	bool canjumpdown;
	
	EnmeyController rr;
	CharacterController cr;
	Vector3 huoqiutras;
	GameObject xueqiu;
	public AudioClip diua;
	public AudioClip jiaoa;
	int ls;
	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
		laoshu=(GameObject)Resources.Load("enemies/laoshuPrefab");
		shengming=5;
		xueqiu=(GameObject)Resources.Load("enemies/pingguo");
		canjumpdown=false;
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		levelfalish=(GameObject)Resources.Load("levelfalishPrafab");
		StartCoroutine(doAi());
	}
	
	IEnumerator doAi(){
		if(islive){
			// Random.Range(0,3) yields 0, 1 or 2, so each branch has a one-in-three chance.
			int t=Random.Range(0,3);
			if(t==0){
				StartCoroutine(dojiao());
			}else if(t==1){
				StartCoroutine(dodiu());
			}else if(t==2){
				yield return new WaitForSeconds(1);
				StartCoroutine(doAi());
			}
		}
		
		
	}
	IEnumerator dodiu(){
		if(!canjumpdown){
			iTween.MoveTo(this.gameObject,iTween.Hash("path",iTweenPath.GetPath("A"),"time",1,"easetype","easeInOutSine"));
			yield return new WaitForSeconds(1.5f);
		}
		canjumpdown=true;
		StartCoroutine(diu());
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(diu());
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(diu());
		yield return new WaitForSeconds(0.3f);
		enAm.Play("idle");
		yield return new WaitForSeconds(2);
		StartCoroutine(doAi());
	}
	
	IEnumerator diu(){
		audio.clip=diua;
		audio.Play();
		enAm.Play("diu");
		GameObject firexueqiu=(GameObject)Instantiate(xueqiu,transform.position,Quaternion.identity);
		// Integer Random.Range leaves out the upper bound, so the x force is -15 to -11 and the y
		// force is 10 to 34.
		firexueqiu.rigidbody.AddForce(Random.Range(-15,-10),Random.Range(10,35),0);
		yield return null;
	}
	
	IEnumerator dojiao(){
		if(canjumpdown){
			iTween.MoveTo(this.gameObject,iTween.Hash("path",iTweenPath.GetPath("B"),"time",1,"easetype","easeInOutSine"));
			yield return new WaitForSeconds(1.5f);
		}
		canjumpdown=false;
		ls=0;
		StartCoroutine(creatlastlaoshu());
		enAm.Play("jiao");
		yield return new WaitForSeconds(6);
		StartCoroutine(doAi());
	}
	/// <summary>
	/// Recursion stops when ls reaches 5; dojiao resets ls to 0 first, so each call spawns five
	/// enemies at 1 to 5 seconds, inside dojiao's 6 second wait.
	/// </summary>
	IEnumerator creatlastlaoshu(){
		if(ls<5){
			audio.clip=jiaoa;
			audio.Play();
			ls++;
			yield return new WaitForSeconds (1);
			GameObject l=(GameObject)Instantiate(laoshu,new Vector3(167.099f,4.222989f,0),Quaternion.identity);
			laoshuAi laoshuai=(laoshuAi)l.GetComponent("laoshuAi");
			laoshuai.h=-1;
			StartCoroutine(creatlastlaoshu());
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
	void behited(float xflag){
		shengming--;
		if(shengming<=0){
				// The iTween component is removed so no path tween keeps moving the boss, and a
				// light Rigidbody without gravity is added to take the knockback force.
				Destroy(gameObject.GetComponent("iTween"));
				gameObject.AddComponent("Rigidbody");
				gameObject.rigidbody.mass=0.01f;
				gameObject.rigidbody.useGravity=false;
				gameObject.rigidbody.isKinematic=false;
				islive=false;
				float h;
				// For example, a pl.h of -1 gives a force of (10,10,0), while zero or positive
				// gives (-10,10,0).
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
				_levelfalish.xleft=158.1002f;
				_levelfalish.xright=165.5764f;
				_levelfalish.ytop=9.974828f;
				_levelfalish.yfoot=-2.338801f;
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
}
