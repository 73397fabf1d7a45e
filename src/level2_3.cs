/*
 * Changes the music and later spawns falling cubes as this object moves right. Past the first x
 * mark the head's audio switches to a looping bossmuisc clip; past the second a repeating
 * coroutine starts.
 */
using UnityEngine;
using System.Collections;

public class level2_3 : MonoBehaviour {
	private int nowenemycount;
	private Transform mytransform;
	private HeadScript head;
	private GameObject hd;
	private GameObject theb;
	public GameObject thecul;

	void Awake(){
		GlobalVar.isable=true;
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
		if(mytransform.position.x>19.36419f && nowenemycount<=0){
			nowenemycount++;
			iTween.AudioTo(hd,0f,1f,1f);
			head.audio.clip = head.bossmuisc;

			head.audio.Play();
			head.audio.loop = true;
			iTween.AudioTo(hd,1f,1f,1f);
		}else if(mytransform.position.x>72.85153f && nowenemycount<=1){
			nowenemycount++;
			StartCoroutine(doAi());
		}
	}
	/// <summary>
	/// Restarts itself after each one-second wait while GlobalVar.isable stays true; each pass
	/// spawns thecul above the level and moves it down over one second, but only when no object
	/// tagged CubeThing exists.
	/// </summary>
	IEnumerator doAi(){
		if(GlobalVar.isable==true){
			if(GameObject.FindGameObjectsWithTag("CubeThing").Length==0){
				theb=(GameObject) Instantiate(thecul,new Vector3(77.9324f,12, 0), Quaternion.identity);
				iTween.MoveTo(theb,new Vector3(77.9324f,1.95693f,0.03f),1);
			}

			yield return new WaitForSeconds (1f);
			StartCoroutine(doAi());
		}
	}
}
