using UnityEngine;

public class delBtn : MonoBehaviour {
	    public int slotNo;
    private IndexGreatUUID btndo;
    // Use this for initialization
    void Start () {
        // Resolved once at start; delslot receives whichever slot number is set in the inspector.
        btndo = (IndexGreatUUID)GameObject.Find("UI Root (2D)").GetComponent("IndexGreatUUID");
    }
    
    // Update is called once per frame
    void Update () {
	}


    void OnClick () {
        // slotNo is passed on unchecked, so its range is up to delslot.
        btndo.delslot(slotNo);
    }

}
