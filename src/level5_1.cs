/*
 * Runs the first part of level 5 from this object's horizontal position. Awake and Start set the
 * shared GlobalVar level state, save it, load two enemy prefabs and hide three scenery groups.
 * Each frame, Update advances two separate step counters as the x coordinate passes rising
 * thresholds. The first counter spawns enemies at fixed places, and the second one shows the
 * scenery groups. Each step fires once, and the steps fire in order.
 */
using UnityEngine;

public class level5_1 : MonoBehaviour {
/// <summary>
/// Copied into GlobalVar.nowtime in Awake, so the value set on the component becomes the level's
/// starting time.
/// </summary>
public int alltime;
/// <summary>
/// Step counter for the scenery chain at the end of Update. It goes from 0 to 3.
/// </summary>
int nowenemycount;

/// <summary>
/// Step counter for the spawn chain. It rises by one for each fired step, from 0 to 13, so no step
/// repeats.
/// </summary>
int nowenemycount2;
public int starfen;
GameObject enemy1;
GameObject enemy2;
GameObject object1;
GameObject object2;
GameObject object3;
	// Use this for initialization
	void Awake () {
	
		
		
		GlobalVar.isable=true;
		
		// Awake runs before any Start in the scene, so the time is in place before Start methods
		// run.
		GlobalVar.nowtime=alltime;
		
		
	
	}
	void Start () {
		
		nowenemycount=0;
		
		enemy1 = (GameObject)Resources.Load("enemies/xueren");
		
		enemy2 = (GameObject)Resources.Load("enemies/qie");
		
		// Zeroes the carried-over time and score gain, keeps the score at entry as the baseline,
		// and then saves. level5_2 later reads lastllevetime back into nowtime.
		GlobalVar.lastllevetime=0;
		GlobalVar.lastlevelfenincrese=0;
		GlobalVar.lastlevelfen=GlobalVar.nowfen;
		GlobalVar.nowBigLevel="5";
		GlobalVar.nextlevel="6-1";
		GlobalVar.starfen=starfen;
		GlobalVar.saveslot();
		
		// GameObject.Find only sees active objects, so each group is looked up before it is
		// hidden. A missing name returns null, and the next call then throws.
		object1 = GameObject.Find("xuerenobject1");
		object1.SetActiveRecursively(false);
		object2 = GameObject.Find("xuerenobject2");
		object2.SetActiveRecursively(false);
		object3 = GameObject.Find("xuerenobject3");
		object3.SetActiveRecursively(false);
		
	}
	void Update () {
	
	
	// At most one step runs per frame. Example: if x jumps from 0 to 20, frame one runs this
	// branch (counter 0 to 1), and frame two runs the x>18 branch (counter 1 to 2).
	if(transform.position.x>11 && nowenemycount2<=0){
	
	nowenemycount2=nowenemycount2+1;
	Instantiate(enemy1,new Vector3(21.70002f,1.208506f,0),Quaternion.identity);
	
	}else if(transform.position.x>18 && nowenemycount2<=1){
	
	nowenemycount2=nowenemycount2+1;
	Instantiate(enemy1,new Vector3(28.72407f,5.970337f,0),Quaternion.identity);
	
	// enemy2 appears beside the fixed enemy1 at a random height. The float Random.Range includes
	// both ends.
	Instantiate(enemy2,new Vector3(30.72407f,Random.Range(0.5f,7.2f),0),Quaternion.identity);
	
	}else if(transform.position.x>29 && nowenemycount2<=2){
	
	nowenemycount2=nowenemycount2+1;
	
	Instantiate(enemy1,new Vector3(39.10894f,6.408334f,0),Quaternion.identity);
	
	}else if(transform.position.x>34 && nowenemycount2<=3){
	
	
	nowenemycount2=nowenemycount2+1;
	
	Instantiate(enemy1,new Vector3(44.30328f,7.808171f,0),Quaternion.identity);
	Instantiate(enemy2,new Vector3(46,Random.Range(2.1f,9.6f),0),Quaternion.identity);
	
	}else if(transform.position.x>43 && nowenemycount2<=4){
	
	nowenemycount2=nowenemycount2+1;
	
	
	Instantiate(enemy1,new Vector3(53.41792f,13.78197f,0),Quaternion.identity);
	Instantiate(enemy2,new Vector3(56,Random.Range(3.21f,13),0),Quaternion.identity);
	
	}else if(transform.position.x>58 && nowenemycount2<=5){
	
	
	nowenemycount2=nowenemycount2+1;
	Instantiate(enemy1,new Vector3(68.74319f,16.68283f,0),Quaternion.identity);
	
	}else if(transform.position.x>65 && nowenemycount2<=6){
	
	nowenemycount2=nowenemycount2+1;
	
	
	Instantiate(enemy1,new Vector3(75.36595f,11.70212f,0),Quaternion.identity);
	Instantiate(enemy2,new Vector3(76,Random.Range(6.9f,15.7f),0),Quaternion.identity);
	
	}else if(transform.position.x>68 && nowenemycount2<=7){
	
	
	nowenemycount2=nowenemycount2+1;
	Instantiate(enemy1,new Vector3(78.43095f,16.73756f,0),Quaternion.identity);
	
	}else if(transform.position.x>85 && nowenemycount2<=8){
	
	
	nowenemycount2=nowenemycount2+1;
	
	Instantiate(enemy1,new Vector3(95.94559f,10.77166f,0),Quaternion.identity);
	
	Instantiate(enemy2,new Vector3(96.0f,Random.Range(5.9f,14),0),Quaternion.identity);
	
	}else if(transform.position.x>97 && nowenemycount2<=9){
	
	
	nowenemycount2=nowenemycount2+1;
	Instantiate(enemy1,new Vector3(107.549f,1.193377f,0),Quaternion.identity);
	
	}else if(transform.position.x>104 && nowenemycount2<=10){
	
	
	nowenemycount2=nowenemycount2+1;
	
	Instantiate(enemy1,new Vector3(114.5522f,4.986753f,0),Quaternion.identity);
	
	Instantiate(enemy2,new Vector3(118.72407f,Random.Range(0.55f,4.6f),0),Quaternion.identity);
	
	}else if(transform.position.x>108 && nowenemycount2<=11){
	
	
	nowenemycount2=nowenemycount2+1;
	
	Instantiate(enemy1,new Vector3(118.2483f,4.257258f,0),Quaternion.identity);
	
	Instantiate(enemy2,new Vector3(120.72407f,Random.Range(0.55f,4.6f),0),Quaternion.identity);
	
	}else if(transform.position.x>112 && nowenemycount2<=12){
	
	
	nowenemycount2=nowenemycount2+1;
	
	// Once the counter reaches 13, no branch matches and spawning stops for good.
	Instantiate(enemy1,new Vector3(122.0903f,5.959418f,0),Quaternion.identity);
	}
	
	
	
	// This is a separate counter for scenery. Step one enables object1 past x 24, step two enables
	// object2 past x 43, and step three enables object3 past x 94.
	if(transform.position.x>24 && nowenemycount<=0){
	
	
	nowenemycount=nowenemycount+1;
	object1.SetActiveRecursively(true);
	
	}else if(transform.position.x>43 && nowenemycount<=1){
	
	
	nowenemycount=nowenemycount+1;
	object2.SetActiveRecursively(true);
	
	}else if(transform.position.x>94 && nowenemycount<=2){
	
	
	nowenemycount=nowenemycount+1;
	object3.SetActiveRecursively(true);
	
	}
	
	}
}
