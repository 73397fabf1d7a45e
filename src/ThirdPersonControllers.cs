using UnityEngine;

/// <summary>
/// The player on "ThePlayer": feeds the input to its EnmeyController, which moves it and answers
/// DoJump and EndJump; keeps the hearts and lives; hides; carries and throws a CubeThing.
/// </summary>
public class ThirdPersonControllers : MonoBehaviour {
	public float h;
	public bool isliving = true;
	public bool ishided;
	public bool isongunground;
	public bool jumping;
	public tk2dAnimatedSprite enAm;
	/// <summary>
	/// The touch buttons; the throw button is lit while a cube is carried.
	/// </summary>
	public Btn btn;
	public float throwForce = 400f;
	private EnmeyController rr;
	private CharacterController cr;
	private GameObject carried;
	private bool leftground;

	void Start(){
		rr = (EnmeyController)GetComponent("EnmeyController");
		cr = (CharacterController)GetComponent("CharacterController");
	}

	void Update(){
		if(isliving && GlobalVar.isable){
			h = Input.GetAxis("Horizontal");
			ishided = Input.GetAxis("Vertical") < 0;
		}else{
			h = 0;
		}
		// A hidden player stands still.
		rr.h = ishided ? 0 : h;
		// jumping lasts from the jump's start until the player is on the ground again.
		if(jumping){
			if(!cr.isGrounded){
				leftground = true;
			}else if(leftground){
				jumping = false;
				leftground = false;
			}
		}
	}

	void DoJump(){
		if(cr.isGrounded){
			jumping = true;
		}
	}

	public void minuslife(){
		if(isliving){
			GlobalVar.nowLife--;
			if(GlobalVar.nowLife <= 0){
				death();
			}
		}
	}

	public void death(){
		isliving = false;
		GlobalVar.isable = false;
		GlobalVar.person--;
		Instantiate(Resources.Load("lostLf"));
	}

	/// <summary>
	/// The blow a hidden player deals to an enemy that runs into it.
	/// </summary>
	public void hideattck(){
		enAm.Play("attack");
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "CubeThing" && carried == null){
			TheCubeThingScript cube = (TheCubeThingScript)other.GetComponent("TheCubeThingScript");
			if(!cube.isattck){
				// Carried over the head until thrown.
				carried = other.gameObject;
				carried.rigidbody.isKinematic = true;
				carried.transform.parent = transform;
				carried.transform.position = transform.position + new Vector3(0, 1.5f, 0);
				btn.canThrow = true;
			}
		}
	}

	void DoThrow(){
		if(carried != null){
			float dir = transform.forward.x < 0 ? -1 : 1;
			carried.transform.parent = null;
			((TheCubeThingScript)carried.GetComponent("TheCubeThingScript")).isattck = true;
			carried.rigidbody.isKinematic = false;
			carried.rigidbody.AddForce(new Vector3(dir * throwForce, throwForce / 4, 0));
			carried = null;
			btn.canThrow = false;
		}
	}
}
