/*
 * Loads a localized texture from Resources at language/<folder>/<name>, choosing the folder from
 * GlobalVar.language. Any language other than Chinese, Japanese or Korean falls back to "en".
 */
using UnityEngine;

public class GetStrings : MonoBehaviour {
	
	// Use this for initialization
	void  Start (){
	
	}
	
	public static Texture  getstr ( string  name  ){
		Texture t;
		string folder="en";
		if(GlobalVar.language=="Chinese"){
			folder="zh";
		}else if(GlobalVar.language=="Japanese"){
			folder="jp";
		}else if(GlobalVar.language=="Korean"){
			folder="co";
		}
		t=(Texture)Resources.Load("language/"+folder+"/"+name);
		return t;
	}
}
