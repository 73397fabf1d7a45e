using UnityEngine;

/// <summary>
/// Game state shared by every scene: score, timer, level progress, lives and hearts, the UI gate,
/// and the save slots kept in PlayerPrefs.
/// </summary>
public static class GlobalVar {
	public static int nowfen;
	public static bool isable;
	public static int nowtime;
	public static int lastllevetime;
	public static int lastlevelfenincrese;
	public static int lastlevelfen;
	public static string nowBigLevel = "1";
	public static string nextlevel = "1-1";
	public static int starfen;
	public static string nowMainLevel = "1-1";
	public static int person = 3;//剩余的命
	public static int nowLife = 3;//心
	public static bool lostflag;
	/// <summary>
	/// Whether the ad banner is wanted; the life-lost screen turns it off.
	/// </summary>
	public static bool adsOn;
	public static string language = languageName();
	private static int nowslot;

	static string languageName(){
		SystemLanguage l = Application.systemLanguage;
		if(l == SystemLanguage.Chinese || l == SystemLanguage.Japanese || l == SystemLanguage.Korean){
			return l.ToString();
		}
		return "English";
	}

	/// <summary>
	/// Makes slot n the current one. Saved progress is loaded and 1 returned; an empty slot
	/// starts a new game and gives 0.
	/// </summary>
	public static int readslot(int n){
		nowslot = n;
		if(!PlayerPrefs.HasKey("slot" + n)){
			nowBigLevel = "1";
			nextlevel = "1-1";
			nowfen = 0;
			person = 3;
			nowLife = 3;
			return 0;
		}
		string[] v = PlayerPrefs.GetString("slot" + n).Split(',');
		nowBigLevel = v[0];
		nextlevel = v[1];
		nowfen = int.Parse(v[2]);
		person = int.Parse(v[3]);
		nowLife = int.Parse(v[4]);
		return 1;
	}

	public static void saveslot(){
		PlayerPrefs.SetString("slot" + nowslot, nowBigLevel + "," + nextlevel + "," + nowfen + "," + person + "," + nowLife);
	}

	/// <summary>
	/// Clears the UI gate, so a screen already open stops acting until the new one sets its own.
	/// </summary>
	public static void closeUI(){
		lostflag = false;
	}

	public static void showAds(bool show){
		adsOn = show;
	}
}
