/*
 * Spawns the enemy prefab at the (x, y, z) set in the inspector when the Player enters this
 * trigger, then destroys the trigger.
 */
using UnityEngine;

public class CreatEnemyScript : MonoBehaviour {

	public GameObject enmey;	
	public float x;	
	public float y,z,h;
	public bool islaoshu=true;	
	
	// Use this for initialization
	void Start () 
	{
		if(GlobalVar.nowBigLevel=="3")
		{
			// In big level "3", the spawn point is pushed to at least 12 units right of the
			// trigger.
			if(this.x-this.transform.position.x<12)
			{
			this.x=this.transform.position.x+12;	
			}
		}
	}
	
		void OnTriggerEnter (Collider other) 
	{
	  if(other.gameObject.tag=="Player")
		{
			GameObject emy = Instantiate(enmey, new Vector3 (x, y,z), Quaternion.identity) as GameObject;
		if(islaoshu==true)
		{
		// h is passed on only when islaoshu is set.
		laoshuAi component= emy.GetComponent<laoshuAi>();
		component.h=h;
		}
		Destroy(this.gameObject);
		}	
	  
	}
}
