using UnityEngine;

/// <summary>
/// Level exit spawned by a beaten boss: once "ThePlayer" stands inside the box, the level ends and
/// the next one loads.
/// </summary>
public class levelfalish : MonoBehaviour {
	public float xleft, xright, ytop, yfoot;
	private GameObject thplayer;

	void Start(){
		thplayer = GameObject.Find("ThePlayer");
	}

	void Update(){
		Vector3 p = thplayer.transform.position;
		if(GlobalVar.isable && p.x > xleft && p.x < xright && p.y < ytop && p.y > yfoot){
			GlobalVar.isable = false;
			GlobalVar.nowMainLevel = GlobalVar.nextlevel;
			mainScript mainsc = (mainScript)GameObject.Find("Main Camera").GetComponent("mainScript");
			mainsc.ld.active = true;
			loading theld = (loading)mainsc.ld.GetComponent("loading");
			theld.show(GlobalVar.nextlevel);
		}
	}
}
