using UnityEngine;

public class playBtn : MonoBehaviour {
    private IndexGreatUUID btndo;
    // Use this for initialization
    void Start () {
        btndo = (IndexGreatUUID)GameObject.Find("UI Root (2D)").GetComponent("IndexGreatUUID");
    }
    
    // Update is called once per frame
    void Update () {
	}


    void OnClick () {
        // The button only forwards "play" to the index controller.
        btndo.btn("play");
    }

}
