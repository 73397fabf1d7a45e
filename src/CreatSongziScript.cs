/*
 * Spawns a row of items when the Player enters this trigger, pushes it left with a small force,
 * then removes the trigger.
 */
using UnityEngine;

public class CreatSongziScript : MonoBehaviour {

	GameObject songzi;
	GameObject songziContent;
	
	public float x;
	
	public float y;
	
	public int cnt;
	public GameObject Sz2;
	public GameObject Sz3;
	public GameObject Sz4;
	public GameObject Sz5;
	// Use this for initialization
	void Start () 
	{
		// The spawn x is kept at least 12 units right of the trigger.
		if(this.x-this.transform.position.x<12)
		{
		this.x=this.transform.position.x+12;	
		}
		songzi = (GameObject)Resources.Load("Thesongzi");
		songziContent = (GameObject)Resources.Load("songziContant");
	}
	
	void OnTriggerEnter (Collider other) 
	{
	  if(other.gameObject.tag=="Player")
		{
		// Counts 2 to 5 use ready-made prefabs.
		if(cnt==2)
		{
		GameObject ins=Instantiate(Sz2,new Vector3(x,y,0),Quaternion.identity)as GameObject;  
		ins.rigidbody.AddForce(-4,0,0);
		}
		else if(cnt==3)
		{
		GameObject ins=Instantiate(Sz3,new Vector3(x,y,0),Quaternion.identity)as GameObject;  
		ins.rigidbody.AddForce(-4,0,0);
		}
		else if(cnt==4)
		{
		GameObject ins=Instantiate(Sz4,new Vector3(x,y,0),Quaternion.identity)as GameObject;  
		ins.rigidbody.AddForce(-4,0,0);	
		
		}
         else if(cnt==5)
		{
		GameObject ins=Instantiate(Sz5,new Vector3(x,y,0),Quaternion.identity)as GameObject;  
		ins.rigidbody.AddForce(-4,0,0);
		}
		else
		{
	      // Any other count builds the row at runtime. The items are children of a container and
	      // are spaced 1 unit apart, starting 1.1 right of x. For example, cnt 6 puts items at
	      // x+1.1 through x+6.1. A count of 0 or less leaves the container empty.
	      GameObject contant=Instantiate(songziContent,new Vector3(x,y,0),Quaternion.identity)as GameObject; 
		  for (int i=0;i<cnt;i++)
		  {
		      GameObject item=Instantiate(songzi,new Vector3(x+1.1f+i,y,0),Quaternion.identity)as GameObject;
			  item.transform.parent=contant.transform;
			  
		  }
	  contant.rigidbody.AddForce(-4,0,0);
		}
		Destroy(this.gameObject);
		}	
	  
	}

}
