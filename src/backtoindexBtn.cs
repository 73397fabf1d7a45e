/*
 * On click, shows the loading object, clears GlobalVar.isable and asks the loader to load the
 * index scene.
 */
using UnityEngine;

public class backtoindexBtn : MonoBehaviour {
	    private GameObject ld;
    // Use this for initialization
         void Start () {
        ld = GameObject.Find("loading");
     }
	 
	    void OnClick () {
        ld.active = true;
        loading theld = (loading)ld.GetComponent("loading");
        GlobalVar.isable = false;
        theld.show("index");
    }
}
