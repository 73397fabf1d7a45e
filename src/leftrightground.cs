using UnityEngine;
using System.Collections;

public class leftrightground : MonoBehaviour {
  	public float shakwidth;
    float stime;
    public bool flag;
    // Use this for initialization
    void Start () {
    // Each platform gets its own period of 6 to 12 seconds, so platforms drift out of step.
    stime = Random.Range(6f,12f);
  	StartCoroutine(doshak());
     }
	 
IEnumerator doshak(){
    	if(!flag){
    	flag=true;
    	// Each call moves shakwidth from the current position over stime, and the next call
    	// starts when it ends, so the platform swings back and forth.
    	iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x-shakwidth, "time", stime));
    	
    	}else{
    		flag=false;
    iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x+shakwidth, "time", stime));
    		
    	}
    	yield return new WaitForSeconds(stime);
    	StartCoroutine(doshak());
    }
	
	void OnTriggerEnter(Collider other){
if(other.gameObject.tag == "Player"){
		// Parenting the player makes them ride along with the platform.
		other.transform.parent=this.transform;
}

	}
	
	void OnTriggerExit(Collider other){
if(other.gameObject.tag == "Player"){
		// Unparents the player on leaving so they stop following the platform.
		other.transform.parent=null;
}

	}
	   
}
