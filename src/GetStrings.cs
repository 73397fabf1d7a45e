using UnityEngine;

public class GetStrings : MonoBehaviour {
	
	// Use this for initialization
	void  Start (){
	
	}
	
	/// <summary>
	/// Loads a texture from a per-language Resources folder, falling back to the en folder for any
	/// other language. Returns null if the asset is missing.
	/// </summary>
	public static Texture  getstr ( string  name  ){
		Texture t;
		string tem="en";
		if(GlobalVar.language=="Chinese"){
			tem="zh";
		}else if(GlobalVar.language=="Japanese"){
			tem="jp";
		}else if(GlobalVar.language=="Korean"){
			tem="co";
		}
		t=(Texture)Resources.Load("language/"+tem+"/"+name);
		return t;
	}
}
