/*
 * Runs a flying boss that bobs between two fixed heights, stops to fire three projectiles toward
 * -x, then moves up or down at random. doAi sets the h that Update turns into smooth vertical
 * motion. It switches sprites through g, which hides enAm1, and run, which shows it again. Player
 * contacts go to behited, which flashes the sprite or, at zero shengming, launches the body and
 * spawns the level-finish prefab.
 */
using UnityEngine;
using System.Collections;

public class DragonBossAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	public tk2dAnimatedSprite enAm1;
	public float h;
	GameObject huoqiu;
	GameObject songzi;
	GameObject levelfalish;
	bool islive;
	public int shengming;
	Vector3 tps;
	ThirdPersonControllers pl;
	float smoothTime = 0.38F;
	private Vector3 yVelocity = Vector3.zero;

	// Use this for initialization
	void Start () {
		huoqiu=(GameObject)Resources.Load ("enemies/huoqiu2Prefab");
		levelfalish=(GameObject)Resources.Load("levelfalishPrafab");
		
		islive=true;
		songzi=(GameObject)Resources.Load ("Thesongzi");
		
		StartCoroutine(doAi());
	}

	// Update is called once per frame
	void Update () {
		// Above 5.95 h becomes -1 and below -0.75 it becomes 1; between those heights h keeps
		// whatever doAi chose.
		if(transform.position.y > 5.952429f){
			h=-1;
		}else if(transform.position.y < -0.7508411f){
			h=1;
		}
		// The target lies h units above or below the current point, so SmoothDamp (0.38 s) keeps
		// moving while h is ±1 and eases to a stop when h is 0.
		tps=new Vector3(transform.position.x,transform.position.y+h,transform.position.z);
		transform.position=Vector3.SmoothDamp(transform.position,tps,ref yVelocity,smoothTime);
	}
	
	IEnumerator doAi(){
		if (islive) {
			h=0;
			
			StartCoroutine (g ());
			yield return new WaitForSeconds (1.2f);
			StartCoroutine (g ());
			yield return new WaitForSeconds (1.2f);
			StartCoroutine (g ());
			yield return new WaitForSeconds (1.2f);
			
			yield return new WaitForSeconds (1f);
			// t is -1 or 0 because the int maximum is excluded: -1 sends the boss up and 0 sends
			// it down. One full cycle is 3×1.2 + 1 + 1.5 = 6.1 s.
			int t = Random.Range (-1, 1);
			if (t == -1) {
				
				h = 1;
				
			} else {
				
				h = -1;
			}
			run();
		}
		yield return new WaitForSeconds (1.5f);
		StartCoroutine (doAi ());
		
		
	}
	void run(){
		enAm1.gameObject.active=true;
		enAm.Play("body");
	}

	IEnumerator g(){
		enAm1.gameObject.active=false;
		enAm.Play("attack");
		audio.Play();
		fashe ();
		
		yield return null;
	}
	void fashe(){
		Quaternion rotation=Quaternion.identity;
		// A z angle in [70, 110) turns the spawned object's up axis to within 20° of -x, and 90
		// points it straight along -x.
		int zx=Random.Range(70,110);
		rotation.eulerAngles= new Vector3(0,0,zx);
		
		Instantiate(huoqiu,transform.position,rotation);
	}

	void bepathreturn(bool pathlaoshu){//碰到方向转换
		
		h=h*-1;
		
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
		
		shengming--;
		if (shengming <= 0) {
			islive=false;
			float tx=0;
			if(xflag<0){
				tx=10;
			}else if(xflag>0){
				tx=-10;
			}else{
				tx=-10;
			}
			
			
			
			
			gameObject.rigidbody.AddForce(new Vector3(tx,10f,0.0f));
			GameObject levelfalishcopy=(GameObject)Instantiate(levelfalish);
			levelfalish _levelfalish=(levelfalish)levelfalishcopy.GetComponent("levelfalish");
			_levelfalish.xleft=69.76281f;
			_levelfalish.xright=78.83943f;
			_levelfalish.ytop= 9.647534f;
			_levelfalish.yfoot=-3.356616f;
			
			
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
