/*
 * Clicking this object opens a fixed web page in the system browser.
 */
using UnityEngine;

public class facebookBtn : MonoBehaviour {
	void OnClick () {
        Application.OpenURL("https://www.facebook.com/pages/Example-Game/000000000000000");
    }
     }
