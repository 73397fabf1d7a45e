/*
 * Save-slot button: on click it reads slot nowslot and, by the result, loads the saved level or
 * starts a new game at scene 0-0. It then reports "slot" to the index UI.
 */
using UnityEngine;

public class slotBtn : MonoBehaviour {
    public	int nowslot;
    private GameObject ld;
    private IndexGreatUUID btndo;
    // Use this for initialization
    void Start () {
        ld = GameObject.Find("loading");
        btndo = (IndexGreatUUID)GameObject.Find("UI Root (2D)").GetComponent("IndexGreatUUID");
    }
	

	void OnClick () {
        
        if(GlobalVar.readslot(nowslot)==1){
            IndexGreatUUID.cjLevel();
            ld.active = true;
            loading theld = (loading)ld.GetComponent("loading");
            GlobalVar.isable = false;
            theld.show(GlobalVar.nowMainLevel);
        } else if(GlobalVar.readslot(nowslot)==0){
            GlobalVar.saveslot();
            GlobalVar.readslot(nowslot);
            IndexGreatUUID.cjLevel();
            ld.active = true;
            loading theld = (loading)ld.GetComponent("loading");
            GlobalVar.isable = false;
            theld.show("0-0");
        }
        btndo.btn("slot");
    }
	
}
