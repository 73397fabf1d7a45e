/*
 * On click, instantiates the shop prefab once. Clearing lostflag makes repeat clicks and the other
 * lost-screen buttons do nothing.
 */
using UnityEngine;

public class lsgetmoreBtn : MonoBehaviour {
    private GameObject shopt;
	// Use this for initialization
	void Start () {
     shopt = (GameObject)Resources.Load("shop");
	}
		
void OnClick () {
        if(GlobalVar.lostflag){
            GlobalVar.lostflag = false;
            Instantiate(shopt);
        }
        
    }	
	
}
