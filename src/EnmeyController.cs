/*
 * Moves an enemy's CharacterController each frame using the horizontal drive h, which other
 * scripts set, together with gravity and jump timing. Update runs UpdateSmoothedMovementDirection,
 * ApplyGravity and ApplyJumping in that order. It then adds moveDirection*moveSpeed, verticalSpeed
 * and inAirVelocity, scales the sum by the frame time and passes it to controller.Move. The
 * collision flags that Move returns are what IsGrounded reads on the next frame. Changes in
 * _chState go out as SendMessage calls ('idle', 'run', 'jump', 'dun') to components on the same
 * object. behit and pathreturn let other scripts report a hit or a path reversal.
 */
using UnityEngine;

/// <summary>
/// In this class only Idle, Trotting and Jumping are ever assigned, and only Idle, Trotting,
/// Jumping and Dun produce a message when they are entered.
/// </summary>
public enum CStates { Idle,Approval, Disapproval, Directions, Relief, Confused, Encouraging,Throw ,Hide ,Dun ,Joy , LookLeft, LookRight, LookUp, LookDown,Sad,Trotting, Jumping ,Walking } ;

public class EnmeyController : MonoBehaviour {
	
	public bool canWallJump;
	
	private float lockCameraTimer = 0.0f;
	private float verticalSpeed = 0.0f;
	private float moveSpeed = 0.0f;
	private CollisionFlags collisionFlags = CollisionFlags.None;
	private bool jumping = false;
	private bool jumpingReachedApex = false;
	private bool movingBack = false;
	public bool isMoving = false;
	private float walkTimeStart = 0.0f;
	public float walkSpeed = 3.0f; 
	public float trotSpeed = 4.0f;   
	public float runSpeed = 6.0f;
	public float inAirControlAcceleration = 3.0f;
	public float jumpHeight = 0.5f;
	public float extraJumpHeight = 2.5f ;
	public float gravity = 20.0f;
	public float capeFlyGravity = 2.0f;
	public float speedSmoothing = 10.0f;
	public float rotateSpeed = 500.0f;
	public float trotAfterSeconds = 3.0f;
	public bool canJump = true;
	public bool canCapeFly=true;
	private float jumpRepeatTime= 0.05f;
	private float wallJumpTimeout = 0.15f;
	private float jumpTimeout= 0.15f;
	private float groundedTimeout= 0.25f;
	private Vector3 moveDirection = Vector3.zero;
	
	/// <summary>
	/// Starting at -10 keeps the jumpTimeout window (press time + 0.15 s) in the past until DoJump
	/// stamps a real time, so no jump fires at startup.
	/// </summary>
	private float lastJumpButtonTime = -10.0f;
	private float lastJumpTime = -1.0f;
	/// <summary>
	/// A negative value means no wall contact yet; ApplyWallJump stamps the time only while it is
	/// below zero.
	/// </summary>
	private float touchWallJumpTime = -1.0f;
	
	private Vector3 wallJumpContactNormal; 
	private float wallJumpContactNormalHeight;
	
	private float lastJumpStartHeight;
	private float lastGroundedTime= 0.0f;
	
	private Vector3 inAirVelocity= Vector3.zero;
	
	private float lean= 0.0f;
	
	public float verticalInput;
	public float horizontalInput;
	public bool jumpButton;
	
	public GameObject throwObject;
	
	public bool getUserInput= true;
	
	public bool iscarry;
	public bool canhide;
	
	public float Jpheihtdown;
	public bool isliving= true; //是否在存活
	//隐藏相关----------------------------------------------
	
	public bool ishided; //是否在隐藏
	public bool cannotleft;
	public bool cannotright;
	
	private GameObject thecamera;
	
	private HeadScript thehead;
	
	public bool isflying = false;

	/// <summary>
	/// ApplyJumping sets this to -0.5 when a jump starts, and the apex or EndJump flips it to 0.5.
	/// Only the -0.5 value is ever used as a z offset.
	/// </summary>
	private float jumpzflag=-0.5f;
	
	private AudioClip jumpsound;
	private AudioClip carrysound;
	private AudioClip throwsound;
	private AudioSource jumpsoundSource;
	
	public float touchKey_x;
	public float touchKey_y;
	
	public bool canjumpdwon=false;
	
	public	 CStates _chState;
			
	public int enemyfen;
	
	void  Awake (){
		jumpsound=(AudioClip)Resources.Load("jumpSound");
		carrysound=(AudioClip)Resources.Load("carry");
		throwsound=(AudioClip)Resources.Load("throw");
		// The transform is cached in Awake so DidJump can read mytransform even when a jump is
		// triggered before Start runs.
		mytransform = transform;
	}
	
	// Use this for initialization
	void  Start (){
		cameraTransform = Camera.main.transform;
	  
			
		thecamera=GameObject.Find("Main Camera");
		thehead=(HeadScript)(GameObject.Find("headprefab").GetComponent("HeadScript"));
		// Update calls controller.Move every frame, so the object needs a CharacterController.
		// Start also needs a main camera and a "headprefab" object in the scene.
		controller=GetComponent<CharacterController>();
		
	}
	
	
	
	Vector3 lastPos ;
	public float v;
	/// <summary>
	/// Horizontal drive set by AI scripts (zhanglangAI uses -1, 0 and 1). Any nonzero value selects
	/// Trotting.
	/// </summary>
	public float h;
	/// <summary>
	/// This starts at the enum default (Idle), so a first frame spent in Idle sends no message.
	/// </summary>
	CStates lastState;
	private  Transform cameraTransform;
	private CharacterController controller;
	private Transform mytransform;
	private bool grounded = false;
	private Vector3 right;
	private Vector3 forward;
	
	private float targetSpeed ;
	private Vector3 targetDirection ;
	
	private Vector3 tps;
	private Vector3 movement ;
	private groundScript tep;
	private Vector3 yVelocity = Vector3.zero;
	
	void  UpdateSmoothedMovementDirection (){
		

		
		grounded = IsGrounded ();
		
		// This compares against the previous frame's state before _chState is recomputed below, so
		// a receiver hears about a new state one frame after it is set.
		if(lastState!=_chState){
			lastState=_chState;
			if(lastState==CStates.Idle){
				SendMessage("idle",SendMessageOptions.DontRequireReceiver);
			}else if(lastState==CStates.Trotting){
				SendMessage("run",SendMessageOptions.DontRequireReceiver);
			}else if(lastState==CStates.Jumping){
				SendMessage("jump",SendMessageOptions.DontRequireReceiver);
			}else if(lastState==CStates.Throw){
				
			}else if(lastState==CStates.Hide){
				
			}else if(lastState==CStates.Dun){
				SendMessage("dun",SendMessageOptions.DontRequireReceiver);
			}
			
		}
		if(h!=0){
			_chState=CStates.Trotting;
		}else{
			_chState=CStates.Idle;
		}
		
		// We store speed and direction seperately,
		// so that when the character stands still we still have a valid forward direction
		// moveDirection is always normalized, and we only update it if there is user input.
		
		// Get the desired direction of movement 
		//以摄像机看到的方向为正确动作方向
		forward = cameraTransform.TransformDirection(Vector3.forward);
		forward.y=0;
		forward=forward.normalized;
		// right is forward turned 90 degrees about y. For example, forward (0,0,1) gives right
		// (1,0,0), so a positive h moves toward the camera's right.
		right=new Vector3(forward.z,0,-forward.x);
		
		if(v<-0.2f){
			movingBack=true;
		}else{
			movingBack=false;
		}
		//判断是否有运动
		isMoving = (Mathf.Abs(h)>0.1 || Mathf.Abs(verticalInput)>0.1);
		
		// right has unit length, so the magnitude of targetDirection equals |h|.
		targetDirection = h * right;
		
		//是否在地面
		// Grounded controls
		if(grounded){
	  		if (targetDirection != Vector3.zero) { 
					// Below 90% of walkSpeed (2.7 at the default 3), the direction snaps straight
					// to the input. Otherwise it turns toward the input; a rotateSpeed of 500
					// radians exceeds pi, so one RotateTowards call reaches the target.
					if (moveSpeed < walkSpeed * 0.9 && grounded)
					{
						moveDirection = targetDirection.normalized;
					}
					else
					{
						moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed, 1000.0f);
						moveDirection = moveDirection.normalized;
					}
				}   
	    	// Smooth the speed based on the current target direction
			float curSmooth = speedSmoothing * Time.deltaTime;
	     
	    	// Choose target speed
	    	targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);

			targetSpeed *= walkSpeed;
	     	
	    
			// Lerp clamps t to 1. For example, at 60 fps t is about 0.17, so moveSpeed rises from
			// 0 to about 0.5 in the first frame toward 3.
			moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
		}else{
			_chState=CStates.Jumping;
			
			if(jumping)
				lockCameraTimer = 0.0f;
		
			// Move the controller
			if(isMoving)
			{
				
				if (targetDirection != Vector3.zero) { 
					// grounded is false inside the airborne branch, so here the direction always
					// changes through RotateTowards.
					if (moveSpeed < walkSpeed * 0.9f && grounded)
					{
						moveDirection = targetDirection.normalized;
					}
					else
					{
						moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed, 1000.0f);
						moveDirection = moveDirection.normalized;
					}
				}
				
				// Lerp(5,5,5) returns 5, so airborne input sets the speed to 5 whatever walkSpeed
				// is. Without input, the last speed carries on.
				moveSpeed = Mathf.Lerp(5, 5, 5);
			}
		}
		
		
	}
	/// <summary>
	/// This acts only while jumping. The first side-only contact stamps touchWallJumpTime, and a
	/// jump press within 0.15 s either side of it then launches the character along the wall
	/// normal. For example, contact at 2.00 s and a press at 2.10 s qualifies.
	/// </summary>
	void  ApplyWallJump (){
		
		if (!jumping)
			return;
		
		// The exact equality means a side contact with no Below or Above flag.
		if (collisionFlags == CollisionFlags.Sides && touchWallJumpTime < 0 )
			touchWallJumpTime = Time.time;
		
		bool isInValidJumpTime = lastJumpButtonTime > touchWallJumpTime - wallJumpTimeout && lastJumpButtonTime < touchWallJumpTime + wallJumpTimeout;
		
		if (!isInValidJumpTime)
			return;
	    // prevent jump repeat
	    if (lastJumpTime + jumpRepeatTime > Time.time)
	        return;
		wallJumpContactNormal.y = 0;
		
		if (wallJumpContactNormal != Vector3.zero) {
			moveDirection = wallJumpContactNormal.normalized;
			// For example, a speed of 3 becomes 4.5, which stays within trotSpeed..runSpeed
			// (4..6), while 5 becomes 7.5 and is clamped to 6.
			moveSpeed = Mathf.Clamp(moveSpeed * 1.5f , trotSpeed, runSpeed);
		} else
			moveSpeed = 0;
		
		verticalSpeed = CalculateJumpVerticalSpeed (jumpHeight);
		
		DidJump ();
	}

	void  ApplyJumping (){
	    // prevent jumping too fast after each other
	    if (lastJumpTime + jumpRepeatTime > Time.time)
	        return;
		
		// The press is buffered: a jump fires if the character is grounded within jumpTimeout
		// (0.15 s) after DoJump.
		if(IsGrounded () && canJump && Time.time < lastJumpButtonTime + jumpTimeout){
	        verticalSpeed = CalculateJumpVerticalSpeed (jumpHeight);
	        DidJump ();
			if(isliving){
				
				jumpzflag=-0.5f;
				Vector3 gfj=new Vector3(0,0,jumpzflag);
					// A living enemy is nudged -0.5 on z as the jump starts. The apex, EndJump or
					// landing snap z back to 0.
					controller.Move(gfj);
			}
			
	    }
		
	}
	
	void  ApplyGravity (){
		// Cape flying needs a falling or stalled jump with jumpButton held.
		bool iscapeFlying= canCapeFly && verticalSpeed <= 0.0 && jumpButton && jumping;
		
		// Apply gravity
		if (jumping && !jumpingReachedApex && verticalSpeed <= 0.0f) {
			jumpingReachedApex = true;
			if(jumpzflag==-0.5f){
				jumpzflag=0.5f;
			}
			
			if(isliving){
				controller .transform.position=new Vector3(controller.transform.position.x,controller.transform.position.y,0);
			}
		}
		
		if (iscapeFlying) {
			// At the defaults (2 against 20), this falls with a tenth of normal gravity.
			verticalSpeed -= capeFlyGravity * Time.deltaTime;
		} else if (IsGrounded())
			verticalSpeed = -gravity * Time.deltaTime;
		else
			verticalSpeed -= gravity * Time.deltaTime;
	}
	
	float CalculateJumpVerticalSpeed (float targetJumpHeight){
		// From the jump height and gravity we deduce the upwards speed 
		// for the character to reach at the apex.
	    return Mathf.Sqrt (2 * targetJumpHeight * gravity);
	}
	
	/// <summary>
	/// Ends the rising phase at once: it zeroes the vertical speed, marks the apex and puts a
	/// living enemy back at z = 0.
	/// </summary>
	void EndJump(){
		controller= (CharacterController)GetComponent(typeof(CharacterController));
		if(jumpzflag==-0.5f){
			jumpzflag=0.5f;
		}
	
		if(isliving){
			controller .transform.position=new Vector3(controller.transform.position.x,controller.transform.position.y,0);
		}
		canjumpdwon=false;
		jumpingReachedApex= true;
		verticalSpeed = 0.0f;
		
	}
	
	/// <summary>
	/// Resetting lastJumpButtonTime consumes the press so it cannot trigger again, and resetting
	/// touchWallJumpTime re-arms wall contact for this jump.
	/// </summary>
	void  DidJump (){
		jumping = true;
		jumpingReachedApex = false;
		lastJumpTime = Time.time;
		lastJumpStartHeight = mytransform.position.y;
		touchWallJumpTime = -1;
	    lastJumpButtonTime = -10;
	}
	
	public void DoJump() {
	    // Records a jump request. ApplyJumping honours it for jumpTimeout seconds.
	    lastJumpButtonTime = Time.time;
	}
	
	// Update is called once per frame
	void  Update (){
		  
		UpdateSmoothedMovementDirection ();
		
		// Apply gravity
		ApplyGravity ();
		
		// Apply jumping logic
		ApplyJumping ();
		
		// Calculate actual motion
		movement = moveDirection * moveSpeed + new Vector3 (0, verticalSpeed, 0) + inAirVelocity;
		movement *= Time.deltaTime;
		
		// Move the controller
		wallJumpContactNormal = Vector3.zero;
		// The flags returned here drive IsGrounded until the next Move.
		collisionFlags = controller.Move (movement);
		
	    // Rotate the character while grounded
	    if (IsGrounded() && moveDirection != Vector3.zero) 
			mytransform.rotation = Quaternion.LookRotation(moveDirection);
		
		// Landing clears any SuperJump velocity, ends the jump and returns z to 0.
		if (IsGrounded()) {
			inAirVelocity = Vector3.zero;
			if (jumping) {
				jumping = false;
			}
			controller .transform.position=new Vector3(controller.transform.position.x,controller.transform.position.y,0);
		}
	}
	
	/// <summary>
	/// Unity calls this during controller.Move, before that call's result is stored, so
	/// collisionFlags still holds the previous move's flags.
	/// </summary>
	void  OnControllerColliderHit ( ControllerColliderHit hit  )
	{
		if(collisionFlags.ToString()=="5"){
			SendMessage("Hitzhangai",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void  pathreturn ( bool pathlaoshu  ){
				// Forwards to any bepathreturn receiver on this object, such as zhanglangAI.
				SendMessage("bepathreturn",pathlaoshu,SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Adds this enemy's enemyfen to the global score, clears isliving and passes tx to behited
	/// receivers. yingBossAI and youtongBOSSAI set isliving back on a non-lethal hit.
	/// </summary>
	public void  behit ( float tx  ){
		GlobalVar.nowfen+=enemyfen;
		isliving=false;
		SendMessage("behited",tx,SendMessageOptions.DontRequireReceiver);
	}
	
	float GetSpeed (){
		return moveSpeed;
	}
	
	bool IsJumping (){
		return jumping;
	}
	
	bool IsGrounded (){
		// While isflying is set, the enemy counts as grounded whatever it touches.
		if (isflying)
			return true;
		else 
		  	return (collisionFlags & CollisionFlags.Below) != 0;
	}
	
	void  SuperJump ( float height  ){
	    verticalSpeed=CalculateJumpVerticalSpeed (height);
		// Clearing the flags makes IsGrounded false until the next Move, so this frame's gravity
		// and landing logic treat the enemy as airborne.
		collisionFlags = CollisionFlags.None;
		DidJump ();
	}
	
	void  SuperJump ( float height ,  Vector3 jumpVelocity  ){
	    verticalSpeed = CalculateJumpVerticalSpeed (height);
		
		// inAirVelocity is added to every move until the enemy lands.
		inAirVelocity = jumpVelocity;
		collisionFlags = CollisionFlags.None;
	    
		DidJump ();
	}
	
	
	Vector3 GetDirection (){
		return moveDirection;
	}
	
	bool IsMovingBackwards (){
		return movingBack;
	}
	
	float GetLockCameraTimer (){
		return lockCameraTimer;
	}
	
	float GetLean (){
		return 0;
	}
	
	bool HasJumpReachedApex (){
		return jumpingReachedApex;
	}
	
	bool IsGroundedWithTimeout () {
		// True for groundedTimeout (0.25 s) after lastGroundedTime.
		return lastGroundedTime + groundedTimeout > Time.time;
	}
	
	bool IsCapeFlying (){
		// This uses the same condition as ApplyGravity's cape-flying test.
		return canCapeFly && verticalSpeed <= 0.0 && jumpButton && jumping;
	}

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor, so the object gets the
	/// "enemy" tag.
	/// </summary>
	void  Reset (){
		gameObject.tag = "enemy";
	}
}
