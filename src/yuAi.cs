/*
 * Controls an enemy that rises and falls in a fixed cycle and fires two projectiles at the top of
 * each rise. It turns toward the player at most once. That turn decides which side it fires from.
 * Touching the player costs the player a life unless the player's ishided flag is set; in that
 * case the enemy is knocked away. A CubeThing that is attacking and not hidden also kills it.
 * After death, islive ends the movement cycle.
 */
using UnityEngine;
using System.Collections;

public class yuAi : MonoBehaviour {

public tk2dAnimatedSprite enAm;
public GameObject yuci;
/// <summary>
/// Checked at the start of each coroutine. Once it is false, the next pending coroutine does
/// nothing and the cycle ends.
/// </summary>
bool islive;
GameObject thplayer;
/// <summary>
/// Set once when the enemy turns toward the player, and never cleared.
/// </summary>
bool isturn;
EnmeyController rr;
CharacterController cr;
ThirdPersonControllers pl;
float height;
	// Use this for initialization
	void Start () {
		height = 8;
		rr = (EnmeyController)gameObject.GetComponent("EnmeyController");
		islive = true;
		cr = (CharacterController)gameObject.GetComponent("CharacterController");
		thplayer = GameObject.Find("ThePlayer");
		StartCoroutine(dojump());

	}

	/// <summary>
	/// One full cycle lasts 5 seconds. It rises for 1 second, fires when the rise completes, and
	/// drops at 2 seconds. The drop lasts 1.5 seconds, and the next jump comes 3 seconds after the
	/// drop started.
	/// </summary>
	IEnumerator dojump(){

		if(islive){
		
		// Turns to face the player only once. isturn stays true afterwards and later decides which
		// side the shots come from.
		if(transform.position.x<thplayer.transform.position.x && isturn==false){
		
		isturn=true;
		
		transform.Rotate(0,180,0);}
		
		enAm.Play("jump");
	
		// iTween is told to call vodone once the upward move finishes.
		iTween.MoveTo(gameObject,iTween.Hash("y", transform.position.y+height, "time",1,"EaseType","easeInOutQuad",
		"onComplete","vodone"));
		
	yield return new WaitForSeconds(2.0f);
	
	// The islive check happens only at entry, so a death during the wait still starts dodrop.
	// dodrop then skips everything.
	StartCoroutine(dodrop());
		}
		
	}
	IEnumerator dodrop(){
		
		if(islive){
		
		enAm.Play("drop");
		
		iTween.MoveTo(gameObject,iTween.Hash("y", transform.position.y-height,"EaseType","easeInOutQuad", "time",1.5));
		yield return new WaitForSeconds(3.0f);
		
		StartCoroutine(dojump());
		
		}
	}
	
	
	/// <summary>
	/// Fires two yuci projectiles 0.3 seconds apart with random z rotations. If the enemy has not
	/// turned, they leave 0.6 to the left; if it has, they leave 0.6 to the right.
	/// </summary>
	IEnumerator vodone(){
		
		enAm.Play("f");
		
		if(islive){
		
		if(isturn==false){
			Quaternion rotation = Quaternion.identity; 
		
		// The int overload excludes the maximum, so zx is from -240 to -181 degrees.
		int zx = Random.Range(-240,-180); 
		
		rotation.eulerAngles  = new Vector3(0, 0, zx); 
		
		Instantiate(yuci,new Vector3(transform.position.x-0.6f,transform.position.y-0.3f,transform.position.z),rotation); 
			audio.Play();
		yield return new WaitForSeconds(0.3f);
		
		zx=Random.Range(-240,-180); 
		
		rotation.eulerAngles  = new Vector3(0, 0, zx); 
			Instantiate(yuci,new Vector3(transform.position.x-0.6f,transform.position.y-0.3f,transform.position.z),rotation); 
			audio.Play();
		
		}else{
			
				Quaternion rotation = Quaternion.identity; 
		
		int zx = Random.Range(-120,-180); 
		
		rotation.eulerAngles  = new Vector3(0, 0, zx); 
		Instantiate(yuci,new Vector3(transform.position.x+0.6f,transform.position.y-0.3f,transform.position.z),rotation); 
			audio.Play();
		yield return new WaitForSeconds(0.3f);
		
		zx=Random.Range(-120,-180); 
		
		rotation.eulerAngles  = new Vector3(0, 0, zx); 
			audio.Play();
		Instantiate(yuci,new Vector3(transform.position.x+0.6f,transform.position.y-0.3f,transform.position.z),rotation); 
			
		}
		
		}
	}
	
	void OnTriggerEnter (Collider other) {  
	 if(other.gameObject.tag =="Player" && islive==true){
	 
      pl  = (ThirdPersonControllers)(other.gameObject.GetComponent("ThirdPersonControllers"));
	 
	 // A hidden player destroys the enemy instead of losing a life. The Rigidbody has no gravity,
	 // so only the knockback force from behited moves it.
	 if(pl.ishided==false){ 
	
	 pl.minuslife();
	 }else{
	 
	 islive=false;
	 
	 Destroy(gameObject.GetComponent("iTween"));
	 
	 gameObject.AddComponent("Rigidbody");
	 
	 gameObject.rigidbody.mass = 0.01f;
	 
	 gameObject.rigidbody.useGravity=false;
	 
	 gameObject.rigidbody.isKinematic = false;
	 
	 // pl.h is passed so behited can choose the knockback direction.
	 pl.hideattck();
	 
	 behited(pl.h);
	 
	 }
	 
	 
	 }
	 
	 
	  if(other.gameObject.tag =="CubeThing" && islive==true){
	 
	 TheCubeThingScript cube;
	 
     cube  = (TheCubeThingScript)(other.gameObject.GetComponent("TheCubeThingScript"));
	 
	 // A cube kill only sets up physics. It neither pushes the enemy nor disables its controllers.
	 if(cube.isattck==true && cube.ishide==false){
	 
	 islive=false;
	 
	 Destroy(gameObject.GetComponent("iTween"));
	 
	 gameObject.AddComponent("Rigidbody");
	 
	 gameObject.rigidbody.mass = 0.01f;
	 
	 gameObject.rigidbody.useGravity=false;
	 
	 gameObject.rigidbody.isKinematic = false;
	 
}
	 
	 
	 }
	 
	 
	} 

 

/// <summary>
/// Stops iTween, gives the enemy a light Rigidbody, marks it dead, disables both controllers and
/// pushes it.
/// </summary>
void behited(float xflag){

Destroy(gameObject.GetComponent("iTween"));
	 
	 gameObject.AddComponent("Rigidbody");
	 
	 gameObject.rigidbody.mass = 0.01f;
	 
	 gameObject.rigidbody.useGravity=false;
	 
	 gameObject.rigidbody.isKinematic = false;

islive=false;

float tx;

// Example: if xflag is -1, tx is 10, so the force is (10,10,0). A positive value or zero gives
// (-10,10,0).
if(xflag<0){

tx=10;


}else if(xflag>0){

tx=-10;

}else{



tx=-10;

}
rr.enabled=false;
cr.enabled=false;

gameObject.rigidbody.AddForce(new Vector3(tx,10,0));



}




}
