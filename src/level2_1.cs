/*
 * Sets up level 2's globals and tracks how far this object has moved right. Awake sets the timer
 * from alltime before any Start, then Start stores the incoming score as lastlevelfen, sets 3-1 as
 * next level and saves.
 */
using UnityEngine;

public class level2_1 : MonoBehaviour {
	public int alltime;
	private int nowenemycount;
	public int starfen;//过关三星所要达到的分数
	GameObject enemy1;
	GameObject enemy2;
	void Awake(){
		GlobalVar.isable=true;
		GlobalVar.nowtime = alltime;
	}
	void Start () {
		nowenemycount = 0;		
		enemy1 = (GameObject)Resources.Load("enemies/laoshuPrefab");
		enemy2 = (GameObject)Resources.Load("enemies/shePrefab");
		GlobalVar.lastllevetime = 0;
		GlobalVar.lastlevelfenincrese = 0;//记录上个关卡的最后剩余的分数数值变化
		GlobalVar.lastlevelfen = GlobalVar.nowfen;//记录上个关卡的分数
		GlobalVar.nowBigLevel = "2";
		GlobalVar.nextlevel = "3-1";
		GlobalVar.starfen = starfen;
		GlobalVar.saveslot();
	}
	void Update () {
		// At most one branch runs per frame, so the counter climbs one step per frame while x is
		// past the matching mark; at x=12 it goes 0 to 1 to 2, then stops.
		if(transform.position.x>3 && nowenemycount<=0){
			nowenemycount++;
		}else if(transform.position.x>10 && nowenemycount<=1){
			nowenemycount++;
		}else if(transform.position.x>18 && nowenemycount<=2){
			nowenemycount++;
		}else if(transform.position.x>30 && nowenemycount<=3){
			nowenemycount++;
		}else if(transform.position.x>40 && nowenemycount<=4){
			nowenemycount++;
		}else if(transform.position.x>58 && nowenemycount<=5){
			nowenemycount++;
		}else if(transform.position.x>60 && nowenemycount<=6){
			nowenemycount++;
		}
		
	}
}
