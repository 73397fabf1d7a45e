using UnityEngine;

/// <summary>
/// The loading screen object; show hands the time left on to the next part and switches to the
/// named level.
/// </summary>
public class loading : MonoBehaviour {
	public void show(string level){
		GlobalVar.lastllevetime = GlobalVar.nowtime;
		Application.LoadLevel(level);
	}
}
