/*
 * Restart button: while lostflag is set, a click shows the loader, resets nowLife to 3, reloads
 * GlobalVar.nowMainLevel and destroys the parent object.
 */
using UnityEngine;

public class lsrestartBtn : MonoBehaviour {
	    private GameObject ld;
    private loading theld;
    private mainScript mainsc;
    // Use this for initialization
    void Start () {
         mainsc = (mainScript)GameObject.Find("Main Camera").GetComponent("mainScript");
     }
	 
	 
    // Update is called once per frame
    void Update () {
	}


    void OnClick () {
            // The shop button clears lostflag, so restart is ignored once the shop is opened.
            if(GlobalVar.lostflag){
                mainsc.ld.active = true;
                theld = (loading)mainsc.ld.GetComponent("loading");
                GlobalVar.nowLife=3;
                theld.show(GlobalVar.nowMainLevel);
                Destroy(transform.parent.gameObject);
            }
    }

}
