/*
 * Runs an enemy that rises, throws three projectiles and sinks back, killable only while raised.
 * dojump and dodrop start each other in turn, and the chain ends once islive is false. The rise's
 * iTween onComplete names vodone, which does the throwing. While sunk, ishide is set and the tag
 * is cleared. Both kill paths remove the iTween component and add a light, gravity-free Rigidbody.
 */
using UnityEngine;
using System.Collections;

public class jiangsiAI : MonoBehaviour {
	public tk2dAnimatedSprite enAm;
	bool islive;
	bool ishide;
	GameObject thplayer;
	bool isturn;
	EnmeyController rr;
	CharacterController cr;
	private float height = 1.5f;
	public GameObject yuci;
	ThirdPersonControllers pl;
	// Use this for initialization
	void Start () {

		ishide=false;
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		thplayer=GameObject.Find("ThePlayer");
		
		StartCoroutine(dojump());
	}
	
	
	IEnumerator dojump(){
		if (islive) {
			ishide=false;
			gameObject.tag = "enemy";
			// Turns 180 degrees only the first time the player is to its right. isturn then stays
			// true and selects the other throw branch in vodone.
			if(transform.position.x < thplayer.transform.position.x&&!isturn){
				isturn=true;
				transform.Rotate(0,180,0);
			}
			enAm.Stop();
			// Rises 1.5 units over 1 s. dodrop starts 3 s later, sinks the same 1.5 over 1.5 s and
			// waits 4 s, so one cycle takes 7 s.
			iTween.MoveTo (gameObject, iTween.Hash ("y", transform.position.y + height, "time", 1, 
			                                        "EaseType", "easeInOutQuad", "onComplete", "vodone"));
			yield return new WaitForSeconds (3f);
			StartCoroutine(dodrop());
		}
	}
	
	IEnumerator dodrop(){
		if (islive) {
			ishide=true;
			gameObject.tag = "Untagged";
			enAm.Stop();
			iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y - height, "EaseType", "easeInOutQuad",  "time", 1.5));
			yield return new WaitForSeconds (4f);
			StartCoroutine(dojump());
		}
	}
	
	IEnumerator vodone(){
		if(!isturn){
			
			enAm.Play("diu");
			
			Quaternion rotation=Quaternion.identity;
			// A z angle in [-240, -180) turns the projectile's up axis anywhere from straight down
			// to 60° toward -x.
			int zx=Random.Range(-240,-180);
			rotation.eulerAngles= new Vector3(0,0,zx);
			// Once dead, only the spawn and sound are skipped; the throw animation still plays for
			// the rest of the volley.
			if (islive) {
				audio.Play();
				Instantiate (yuci, new Vector3 (transform.position.x, transform.position.y, -0.5f), rotation);
			}
			yield return new WaitForSeconds (0.6f);
			enAm.Play("diu");
			
			zx=Random.Range(-240,-180);
			rotation.eulerAngles= new Vector3(0,0,zx);
			if (islive) {
				audio.Play();
				Instantiate (yuci, new Vector3 (transform.position.x, transform.position.y, -0.5f), rotation);
			}
			yield return new WaitForSeconds (0.6f);
			enAm.Play("diu");
			
			zx=Random.Range(-240,-180);
			rotation.eulerAngles= new Vector3(0,0,zx);
			if (islive) {
				audio.Play();
				Instantiate (yuci, new Vector3 (transform.position.x, transform.position.y, -0.5f), rotation);
			}
			yield return new WaitForSeconds (0.6f);
			
		}else{
			enAm.Play("diu");

			Quaternion rotation=Quaternion.identity;
			int zx=Random.Range(-120,-180);
			rotation.eulerAngles= new Vector3(0,0,zx);
			if (islive) {
				audio.Play();
				Instantiate (yuci, new Vector3 (transform.position.x, transform.position.y, -0.5f), rotation);
			}
			yield return new WaitForSeconds (0.6f);
			enAm.Play("diu");
			
			zx=Random.Range(-120,-180);
			rotation.eulerAngles= new Vector3(0,0,zx);
			if (islive) {
				audio.Play();
				Instantiate (yuci, new Vector3 (transform.position.x, transform.position.y, -0.5f), rotation);
			}
			yield return new WaitForSeconds (0.6f);
			enAm.Play("diu");
			
			zx=Random.Range(-120,-180);
			rotation.eulerAngles= new Vector3(0,0,zx);
			if (islive) {
				audio.Play();
				Instantiate (yuci, new Vector3 (transform.position.x, transform.position.y, -0.5f), rotation);
			}
			yield return new WaitForSeconds (0.6f);
		}
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "CubeThing"&&islive) {
			TheCubeThingScript cube= (TheCubeThingScript)other.gameObject.GetComponent("TheCubeThingScript");
			// Only a cube that is attacking and not hidden itself kills this enemy, and only while
			// the enemy is raised.
			if(cube.isattck&&!cube.ishide&&!ishide){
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
		if(!ishide){
			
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
}
