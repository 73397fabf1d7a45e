using UnityEngine;

public class chengjiuBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
		
/// <summary>
/// Clicking does nothing; the handler is empty.
/// </summary>
void OnClick () {
    }	
	
}
