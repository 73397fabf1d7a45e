/*
 * Starts a stage with the timer taken from lastllevetime. As this object falls past y = -75 and
 * then y = -79, it swaps the head object's music to its boss clip and then activates bh.
 */
using UnityEngine;

public class level1_2 : MonoBehaviour {
 /// <summary>
 /// Starts at 0 as the int default, so each branch below fires once.
 /// </summary>
 private int nowenemycount;
    private GameObject enemy1;
    private Transform mytransform;
	private HeadScript head;
	private  GameObject hd;
	public GameObject  bh;
    // Use this for initialization
    void Awake () {
         GlobalVar.isable = true;
           GlobalVar.nowtime = GlobalVar.lastllevetime;
     }
	 
	 void Start () {
		 bh.SetActiveRecursively(false);
         GlobalVar.lastlevelfen = GlobalVar.nowfen;
     enemy1 = (GameObject)Resources.Load("enemies/bianhuBossPrefab");
    mytransform = this.transform;
        hd = GameObject.Find("headprefab");
        head = (HeadScript)hd.GetComponent("HeadScript");
        GlobalVar.saveslot();

	 }
    // Update is called once per frame
    void Update () {
		if(mytransform.position.y<-75&&nowenemycount<=0){
            nowenemycount++;//变乎
            // Requests iTween volume fades on the head object, to 0 and then back to 1, each over
            // one second with pitch 1.
            iTween.AudioTo( hd , 0, 1,1);
              head.audio.clip =head.bossmuisc;
              head.audio.Play();
            head.audio.loop=true;
			 iTween.AudioTo( hd ,1,  1,1);
	        } else if(mytransform.position.y<-79&&nowenemycount<=1){
            nowenemycount++;//变乎
		    bh.SetActiveRecursively(true);
		    BianhuBossAI a = (BianhuBossAI)bh.GetComponent("BianhuBossAI");
		    a.h =1f;
	        } 
		
	}
}
