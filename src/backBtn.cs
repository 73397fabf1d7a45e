using UnityEngine;

public class backBtn : MonoBehaviour {
    	    private IndexGreatUUID btndo;
    // Use this for initialization
    void Start () {
        // The lookup needs an object named "UI Root (2D)" carrying IndexGreatUUID, or the click
        // throws.
        btndo = (IndexGreatUUID)GameObject.Find("UI Root (2D)").GetComponent("IndexGreatUUID");
    }
    
    // Update is called once per frame
    void Update () {
	}


    void OnClick () {
        btndo.btn("back");
    }

}
