/*
 * Continues level 2 with the time left from the previous section, records the current score as
 * this section's starting score, finds the headprefab object's HeadScript and saves.
 */
using UnityEngine;

public class level2_2 : MonoBehaviour {
	private int nowenemycount;
	private Transform mytransform;
	private HeadScript head;
	private GameObject hd;

	void Awake(){
		GlobalVar.nowtime = GlobalVar.lastllevetime;
	}
	void Start () {
		GlobalVar.lastlevelfen = GlobalVar.nowfen;
		mytransform = gameObject.transform;
		hd = GameObject.Find("headprefab");
		head = (HeadScript)(hd.GetComponent("HeadScript"));

		GlobalVar.saveslot();
	}
	void Update () {

		if(mytransform.position.y<-75f && nowenemycount<=0){
		}else if(mytransform.position.y<-79 && nowenemycount<=1){
		}
	}
}
