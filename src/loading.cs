using UnityEngine;

/// <summary>
/// The loading screen object; show switches to the named level.
/// </summary>
public class loading : MonoBehaviour {
	public void show(string level){
		Application.LoadLevel(level);
	}
}
