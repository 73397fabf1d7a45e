using UnityEngine;

public class mifengAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	bool islive;
	EnmeyController rr;
	CharacterController cr;
	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		// Linear easing covers the 21.2-unit diagonal at about 3.5 units per second.
		iTween.MoveTo (gameObject, iTween.Hash ("y", transform.position.y - 15f,"x", transform.position.x - 15f, "EaseType", "linear", 
		                                        "time", 6, "onComplete", "vodone"));
	}
	
	void vodone(){
		Destroy(gameObject);
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player"&&islive) {
			
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			if(!pl.ishided){
				
				
				pl.minuslife();
			}else{
				islive=false;
				Destroy(gameObject.GetComponent("iTween"));
				gameObject.AddComponent("Rigidbody");
				
				gameObject.rigidbody.mass= 0.01f;
				gameObject.rigidbody.useGravity=false;
				gameObject.rigidbody.isKinematic=false;
				pl.hideattck();
				behited(pl.h);
			}
		}
		// This check comes after the player check, which has already cleared islive on a kill, so
		// one contact cannot kill it twice.
		if (other.gameObject.tag == "CubeThing"&&islive) {
			TheCubeThingScript cube= (TheCubeThingScript)other.gameObject.GetComponent("TheCubeThingScript");
			if(cube.isattck&&!cube.ishide){
				islive=false;
				Destroy(gameObject.GetComponent("iTween"));
				gameObject.AddComponent("Rigidbody");
				
				gameObject.rigidbody.mass= 0.01f;
				gameObject.rigidbody.useGravity=false;
				gameObject.rigidbody.isKinematic=false;
			}
			
		}
	}
	void behited(float xflag){
		Destroy(gameObject.GetComponent("iTween"));
		gameObject.AddComponent("Rigidbody");
		
		gameObject.rigidbody.mass= 0.01f;
		gameObject.rigidbody.useGravity=false;
		gameObject.rigidbody.isKinematic=false;
		
		islive=false;
		float tx;
		if(xflag < 0){
			tx=10;
		}else if(xflag>0){
			tx=-10;
		}else{
			tx=-10;
		}
		
		
		rr.enabled=false;
		cr.enabled=false;
		
		gameObject.rigidbody.AddForce(new Vector3(tx,10f,0.0f));
	}
}
