using UnityEngine;

/// <summary>
/// Moves sideways a fixed step each frame by the direction in fangxiang; any value other than "L"
/// or "R" leaves it standing still.
/// </summary>
public class qieScript : MonoBehaviour {
	EnmeyController rr;
	CharacterController cr;
	bool islive;
	Transform mytransform;
	ThirdPersonControllers pl;
	public string fangxiang="L";
	// Use this for initialization
	void Start () {
		rr=(EnmeyController)gameObject.GetComponent("EnmeyController");
		islive=true;
		cr=(CharacterController)gameObject.GetComponent("CharacterController");
		mytransform=transform;
	}
	// Update is called once per frame
	void Update () {
		if(fangxiang=="L"){
			// The step is per frame, not scaled by Time.deltaTime, so speed follows frame rate:
			// 0.08 units at 60 fps is 4.8 units a second.
			transform.position=new Vector3(mytransform.position.x-0.08f,mytransform.position.y,mytransform.position.z);
		}else if(fangxiang=="R"){
			transform.position=new Vector3(mytransform.position.x+0.08f,mytransform.position.y,mytransform.position.z);
		}
	}

	void OnTriggerEnter(Collider other) {//触发
		// Like the other enemies this checks islive, so a knocked-away qie neither hurts the player
		// nor is knocked again; GlobalVar.isable is checked as well.
		if(other.gameObject.tag=="Player" && GlobalVar.isable && islive){//这里改成了player是因为Player碰触，Tag里面必须是Player预设，不然会找不到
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
	/// Knocks the enemy away from the player's facing: negative xflag pushes right with +10,
	/// positive or zero pushes left with -10.
	/// </summary>
	void behited(float xflag){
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
		// EnmeyController and the CharacterController are turned off first so the rigidbody force
		// is not overridden by scripted movement.
		rr.enabled=false;
		cr.enabled=false;
		rigidbody.AddForce(new Vector3(h,10f,0));
	}
	
		
}
