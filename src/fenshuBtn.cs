using UnityEngine;

public class fenshuBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
		
void OnClick () {
        // Opens the game's renren page externally.
        Application.OpenURL("http://page.renren.com/000000000");
    }	
	
}
