/*
 * Return-to-menu button: if lostflag is set, a click shows the main camera's loading object, loads
 * the index scene and destroys this button's parent object.
 */
using UnityEngine;

public class lsmainBtn : MonoBehaviour {
	    private GameObject ld;
    private loading theld;
    private mainScript mainsc;
	// Use this for initialization
	void Start () {
         mainsc = (mainScript)GameObject.Find("Main Camera").GetComponent("mainScript");
     }
	 
	    void OnClick () {

         if(GlobalVar.lostflag){
                mainsc.ld.active = true;
                theld = (loading)mainsc.ld.GetComponent("loading");
                theld.show("index");
                Destroy(transform.parent.gameObject);
            }
    }
}
