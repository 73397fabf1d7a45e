using UnityEngine;

/// <summary>
/// Main menu controller on "UI Root (2D)": switches between the main and the slot panel and
/// empties save slots.
/// </summary>
public class IndexGreatUUID : MonoBehaviour {
	public GameObject mainPanel;
	public GameObject slotPanel;

	public void btn(string name){
		if(name == "play"){
			mainPanel.SetActiveRecursively(false);
			slotPanel.SetActiveRecursively(true);
		}else if(name == "back"){
			slotPanel.SetActiveRecursively(false);
			mainPanel.SetActiveRecursively(true);
		}else if(name == "slot"){
			// Both panels go while the chosen level loads.
			mainPanel.SetActiveRecursively(false);
			slotPanel.SetActiveRecursively(false);
		}
	}

	public void delslot(int n){
		PlayerPrefs.DeleteKey("slot" + n);
	}

	/// <summary>
	/// The read slot resumes at the first part of its big level: "2" gives "2-1".
	/// </summary>
	public static void cjLevel(){
		GlobalVar.nowMainLevel = GlobalVar.nowBigLevel + "-1";
	}
}
