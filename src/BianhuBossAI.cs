/*
 * Runs a boss that stops, fires three projectiles, then moves left or right at random. doAi sets
 * movement through the EnmeyController's h and fires through g and fashe. OnTriggerEnter sends the
 * player's hidden-state contacts to behited. behited either flashes the sprite with shanshuo or,
 * once shengming reaches zero, knocks the body away and spawns the level-finish prefab. islive is
 * the flag that ends attacks and hits after death.
 */
using UnityEngine;
using System.Collections;

public class BianhuBossAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	public float h;
	EnmeyController rr;
	CharacterController cr;
	GameObject huoqiu;
	GameObject songzi;
	GameObject levelfalish;
	bool islive;
	public int shengming;
	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
		huoqiu=(GameObject)Resources.Load ("enemies/huoqiu1Prefab");
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		levelfalish=(GameObject)Resources.Load("levelfalishPrafab");
		
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		songzi=(GameObject)Resources.Load ("Thesongzi");

	}

	void OnEnable(){
		// OnEnable runs before Start, so on the first enable islive is still false and the first
		// pass of doAi only waits 2 s before looping.
		StartCoroutine(doAi());
	}
	IEnumerator doAi(){
		if (islive) {
			yield return new WaitForSeconds (0.1f);
			rr.h = 0;
			
			StartCoroutine (g ());
			yield return new WaitForSeconds (0.5f);
			StartCoroutine (g ());
			yield return new WaitForSeconds (0.5f);
			StartCoroutine (g ());
			yield return new WaitForSeconds (0.5f);
			
			yield return new WaitForSeconds (1f);
			// With int bounds the maximum is excluded, so t is -1 or 0: -1 sends the boss left and
			// 0 sends it right, each about half the time.
			int t = Random.Range (-1, 1);
			if (t == -1) {
				rr.h = t;
				
			} else {
				rr.h =  1;
				
				
				
				
			}
		}
		
		// While alive, one cycle is 0.1 + 3×0.5 + 1 + 2 = 4.6 s, and the chosen direction holds
		// about 2.1 s until the next cycle sets h to 0.
		yield return new WaitForSeconds (2f);
		StartCoroutine(doAi());
		
		
	}
	void run(){
		enAm.Play("flying");
	}
	IEnumerator g(){
		enAm.Play("g");
		audio.Play();
		fashe ();
		
		yield return null;
	}
	void fashe(){
		Quaternion rotation=Quaternion.identity;
		int zx=Random.Range(-220,-140);
		rotation.eulerAngles= new Vector3(0,0,zx);
		
		Instantiate(huoqiu,transform.position,rotation);
	}
	
	void Hitzhangai(){//撞到障碍物
		
		rr.DoJump();
	}

	
	/// <summary>
	/// Reverses the controller's h, keeps it in h and hands it back; the flag is not used here.
	/// </summary>
	void bepathreturn(bool pathlaoshu){//碰到方向转换
		
		h=rr.h*-1;
		rr.h=h;
		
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
	
	void behited(float xflag){
		
		shengming --;
		if (shengming <= 0) {
			islive=false;
			float tx = 0;
			// The push points away from the player's facing: xflag -1 gives tx 10, and a positive
			// or zero xflag gives -10.
			if (xflag < 0) {
				tx = 10;
			} else if (xflag > 0) {
				tx = -10;
			} else {
				tx = -10;
			}
			
			
			rr.enabled=false;
			cr.enabled=false;
			
			gameObject.rigidbody.AddForce (new Vector3 (tx, 10f, 0.0f));
			GameObject levelfalishcopy=(GameObject)Instantiate(levelfalish);
			levelfalish _levelfalish=(levelfalish)levelfalishcopy.GetComponent("levelfalish");
			_levelfalish.xleft=-2.230319f;
			_levelfalish.xright=6.27f;
			_levelfalish.ytop=-78.75931f;
			_levelfalish.yfoot=-88f;
			
			
		}else{
			StartCoroutine(shanshuo());
		}
	}
	IEnumerator shanshuo(){
		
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
}
