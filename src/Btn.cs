/*
 * Places two touch buttons (throw and jump) near the lower-right screen edge and turns touches on
 * them into messages sent to targetObject. Start sizes and positions both sprites from the screen
 * resolution. Update then tints the throw button by canThrow and raycasts each touch against layer
 * 8. A touch that begins on a button enlarges it and sends its action message, and a touch that
 * ends on it restores its size. The mouse path only logs which button was clicked.
 */
using UnityEngine;
using System.Collections;
public class Btn : MonoBehaviour 
{
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	public GameObject targetObject;
	public GUITexture ButtonJpPic;
	public GUITexture ButtonThrowPic;
	public tk2dSprite jpbtn,thbtn;
	private RaycastHit hit;
	private float pressedWaitTime;
	public bool canThrow;
	private Color dimColor,halfColor,fullColor;
	public string messageName=string.Empty;
	private Vector3 origin;//保留原有图形的大小
	private Vector3 turnbig;
	private float targetScale =1.1f;
	private float scaleTime = 0.05f;
	public Camera cam;
	/// <summary>
	/// Bit 8 set, so raycasts only hit colliders on layer 8.
	/// </summary>
	int layerMask = 1 << 8;
	RaycastHit hitt=new RaycastHit();
	// Use this for initialization
	void Start () 
	{
		// Ratios of the real screen to the 960x640 reference: a 1920-wide screen gives 2.
		m_fScaleWidth = Screen.width / m_fScreenWidth;
		m_fScaleHeight = Screen.height / m_fScreenHeight;
		origin = jpbtn.transform.localScale;
		// Pressed size is 10% larger in x and y, with z unchanged; jpbtn's scale serves as the
		// reference for both buttons.
		turnbig=new Vector3(origin.x*targetScale,origin.y*targetScale,origin.z);
		dimColor = new Color(0.08f,0.08f,0.08f,0.502f);
		halfColor=new Color(0.502f,0.502f,0.502f,0.502f);
		fullColor=new Color(1.004f,1.004f,1.004f,1.004f);
		// On wide screens both sprites are shrunk to 0.89, and origin and turnbig are recomputed
		// so that pressing and releasing use the new size.
		if(Screen.width>1000)
		{
			jpbtn.transform.localScale=new Vector3(0.89f,0.89f,1);
			jpbtn.transform.position=new Vector3(1.031913f,-0.6935749f,jpbtn.transform.position.z);
			thbtn.transform.localScale=new Vector3(0.89f,0.89f,1);
			thbtn.transform.position=new Vector3(0.5632449f,-0.6935749f,thbtn.transform.position.z);
			origin = jpbtn.transform.localScale;
			turnbig=new Vector3(origin.x*targetScale,origin.y*targetScale,origin.z);
		}
		// Reference-pixel distance of the throw button from the right edge. Example: width 1920
		// gives changeValue 210, so 1920 - 210*2 = 1500 px, and jpbtn gets 1920 - 90*2 = 1740 px.
		int changeValue=235;
		if (Screen.width>1000) {
				changeValue=210;		
		}
		// Uses this object's own camera, not cam, and only the resulting x is applied below.
		Vector3 pos_thbtn = camera.ScreenToWorldPoint (new Vector3 (Screen.width - changeValue * m_fScaleWidth, 0, 0));
		Vector3 pos_jpbtn = camera.ScreenToWorldPoint (new Vector3 (Screen.width - 90 * m_fScaleWidth, 0, 0));
		
		thbtn.transform.position = new Vector3 (pos_thbtn.x, thbtn.transform.position.y, thbtn.transform.position.z);
		jpbtn.transform.position = new Vector3 (pos_jpbtn.x, jpbtn.transform.position.y, jpbtn.transform.position.z);
	}
	// Update is called once per frame
	void Update ()
	{
			if (Input.GetMouseButtonDown(0))
			{
				Ray rayy=cam.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(rayy,out hitt,10f,layerMask))
				{
					if(hitt.collider.name=="thbtn")
					{
				     Debug.Log("thbtn");
				    }
					if(hitt.collider.name=="jpbtn")
					{
					 Debug.Log("jpbtn");	
				    }
				}
			}
            // Dims the throw sprite while throwing is not allowed.
            if(!canThrow)
			{
			   thbtn.color=dimColor;
			}
			else
			{
			   thbtn.color=fullColor;
			}
			int fingerCount=Input.touchCount;
			for(int i=0;i<fingerCount; i++)
			{//遍历触摸
				Touch touch=Input.GetTouch(i);
				Ray ray=cam.ScreenPointToRay(touch.position);
				if(Physics.Raycast(ray,out hitt,10f,layerMask))
				{
					// DoThrow is sent only while canThrow is true, but release still restores the
					// size either way.
					if(hitt.collider.name=="thbtn"&&touch.phase==TouchPhase.Began)
					{
                         if(canThrow)
						 {
                          thbtn.transform.localScale=turnbig;
                          targetObject.SendMessage("DoThrow");
						 }
					}
					else if(hitt.collider.name=="thbtn"&&(touch.phase==TouchPhase.Ended))
					{
						thbtn.transform.localScale=origin;
					}
					// Sends the configurable messageName on press and the fixed EndJump on
					// release.
					if(hitt.collider.name=="jpbtn"&&touch.phase==TouchPhase.Began)
					{
						jpbtn.transform.localScale=turnbig;
						targetObject.SendMessage(messageName);
					}
					else if(hitt.collider.name=="jpbtn"&&touch.phase==TouchPhase.Ended)
					{
						jpbtn.transform.localScale=origin;
						targetObject.SendMessage("EndJump");
					}
				}		
			}
	}	
	/// <summary>
	/// Lerps the scale factor from startScale to endScale over scaleTime seconds, one step per
	/// frame, then sets the exact final scale.
	/// </summary>
	IEnumerator coScale( GUITexture thet, Vector3 defaultScale, float startScale, float endScale )
	{
		Vector3 scale = defaultScale;
		float t = 0;
		
		while( t < scaleTime )
		{
			float progress = Mathf.Clamp01( t / scaleTime );
			float scl = Mathf.Lerp( startScale, endScale, progress );
			
			scale = defaultScale * scl;
			
			thet.transform.localScale = scale;
			
			t += Time.deltaTime;
			yield return 0;
		}
		thet.transform.localScale = defaultScale * endScale;
	}
	private float m_fScreenWidth = 960f;
	private float m_fScreenHeight = 640f;
	
}
