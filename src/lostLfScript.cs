/*
 * Sets up the life-lost screen. It closes other UI, sets GlobalVar.lostflag so the lost-screen
 * buttons respond, fades in and picks sprites for the current language. It then shows the level
 * and person count, resets nowLife to 3 and saves the slot.
 */
using UnityEngine;

public class lostLfScript : MonoBehaviour {
    public  UISlicedSprite youloastaliftstr,levelstr;
    public  UILabel guanka,prs;
    private GameObject ld;
    private loading theld;
    private mainScript mainsc;
    void Awake () {
         GlobalVar.closeUI();
    }
    // Use this for initialization
    void Start () {
        GlobalVar.lostflag = true;
         GlobalVar.isable = false;
        mainsc = (mainScript)GameObject.Find("Main Camera").GetComponent("mainScript");
        iTween.FadeFrom (this.gameObject, 0, 1.1f);

         // Any other language keeps the sprite names already set on the sprites.
         if ( GlobalVar.language== "Chinese") {
            youloastaliftstr.spriteName =  "YouLostALifeCn";
            levelstr.spriteName = "levelstrCn";
        } else if ( GlobalVar.language== "Japanese") {
            youloastaliftstr.spriteName =  "YouLostALifeJP";
            levelstr.spriteName = "levelstrJP";
        } else if ( GlobalVar.language== "Korean") {
            youloastaliftstr.spriteName =  "YouLostALifeCO";
            levelstr.spriteName = "levelstrCO";
        }
        guanka.text = GlobalVar.nowMainLevel;
        prs.text = GlobalVar.person.ToString();
        GlobalVar.nowLife = 3;
        GlobalVar.saveslot();
        GlobalVar.showAds(false);
    }
	

	
	// Update is called once per frame
	void Update () {
	}

}
