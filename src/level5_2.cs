/*
 * Runs the second part of level 5, with moving platforms and enemy waves. Start carries the clock
 * over, saves, and hides two scenery groups. It also starts a coroutine that spawns a batch of
 * up-and-down platforms every 2.8 seconds. Update moves two step counters on this object's x. One
 * spawns enemies and shows scenery. The other raises nowstatus. That shared field decides which
 * platform groups the coroutine spawns in its later batches.
 */
using UnityEngine;
using System.Collections;

public class level5_2 : MonoBehaviour {
/// <summary>
/// Step counter for the nowstatus chain in Update. It goes from 0 to 4.
/// </summary>
int nowenemycount;

/// <summary>
/// Step counter for the enemy chain in Update. It goes from 0 to 8.
/// </summary>
int nowenemycount2;


Transform mytransform;
HeadScript head;
GameObject hd;

GameObject grd6;
GameObject grd7;

GameObject enemy1;
GameObject enemy2;
GameObject object1;
GameObject object2;
/// <summary>
/// Starts at 0. Update raises it to 1, 2, 3 and then 4, and each batch of creatupdownground reads
/// it.
/// </summary>
int nowstatus;
	// Use this for initialization
	void Awake () {
		GlobalVar.isable=true;
		// The clock keeps the value left in GlobalVar.lastllevetime instead of using a fixed
		// length. level5_1 sets that value to zero when it starts.
		GlobalVar.nowtime = GlobalVar.lastllevetime;
		
		
		}
	void Start () {
	
	GlobalVar.lastlevelfen=GlobalVar.nowfen;
	
	mytransform=transform;
	
	// If headprefab is absent, Find returns null and GetComponent throws.
	hd = GameObject.Find("headprefab");
	
	head = (HeadScript)hd.GetComponent("HeadScript");
	
	grd6 = (GameObject)Resources.Load("grounds/grd6");
	
	grd7=(GameObject)Resources.Load("grounds/grd7");
	
	// The coroutine runs its first batch right away, up to its first yield. grd6 and grd7 must
	// therefore be loaded above this line.
	StartCoroutine(creatupdownground());
	
	GlobalVar.saveslot();
	
	nowenemycount=0;
		
		enemy1 = (GameObject)Resources.Load("enemies/xueren");
		
		enemy2 = (GameObject)Resources.Load("enemies/qie");
		
		
		// Both groups start hidden. Update shows zobject1 in enemy steps 1–3 and zobject2 in steps
		// 4–6.
		object1 = GameObject.Find("zobject1");
		object1.SetActiveRecursively(false);
		object2 = GameObject.Find("zobject2");
		object2.SetActiveRecursively(false);
	
	}
	
	/// <summary>
	/// Spawns one batch of upandownGroundScript platforms whose positions depend on nowstatus. It
	/// then waits 2.8 seconds and starts a fresh copy of itself, so exactly one chain keeps
	/// running.
	/// </summary>
	IEnumerator creatupdownground(){

// The int overload excludes the maximum, so rd2 is 0 to 5. One value turns a chosen high platform
// into a grd7 with isattack set.
int rd2 = Random.Range(0,6);

// Platforms that start low (y -5.497338 or -7.497338) get y=10. Platforms that start high (y 11 or
// 13) get y=-6.497338. Every platform sets isdes.
if(nowstatus==0||nowstatus==1){

GameObject  g1 = (GameObject)Instantiate(grd6,new Vector3(24.97823f,-5.497338f,0),Quaternion.identity);
upandownGroundScript g1sc = (upandownGroundScript)g1.GetComponent("upandownGroundScript");
g1sc.y=10;
g1sc.time=10;
g1sc.isdes=true;


GameObject  g2;
upandownGroundScript g2sc;

// g2 becomes grd7 only when rd2 is 2, one batch in six on average.
if(rd2!=2){
g2 = (GameObject)Instantiate(grd6,new Vector3(29,11,0),Quaternion.identity);
 g2sc = (upandownGroundScript)g2.GetComponent("upandownGroundScript");
}else{
g2 = (GameObject)Instantiate(grd7,new Vector3(29,11,0),Quaternion.identity);
 g2sc = (upandownGroundScript)g2.GetComponent("upandownGroundScript");
g2sc.isattack=true;
}
g2sc.y=-6.497338f;
g2sc.time=12;
g2sc.isdes=true;

}


// Spawned in status 1 only. g3 is grd7 when rd2 is 3, and g5 is grd7 when rd2 is 5.
if(nowstatus==1){


GameObject  g3;
upandownGroundScript g3sc;

if(rd2!=3){
 g3 = (GameObject)Instantiate(grd6,new Vector3(52.85817f,11,0),Quaternion.identity);
 g3sc = (upandownGroundScript)g3.GetComponent("upandownGroundScript");
}else{
g3 = (GameObject)Instantiate(grd7,new Vector3(52.85817f,11,0),Quaternion.identity);
 g3sc = (upandownGroundScript)g3.GetComponent("upandownGroundScript");
 g3sc.isattack=true;
}


g3sc.y=-6.497338f;
g3sc.time=12;
g3sc.isdes=true;

GameObject  g4 = (GameObject)Instantiate(grd6,new Vector3(57,-5.497338f,0),Quaternion.identity);
upandownGroundScript g4sc = (upandownGroundScript)g4.GetComponent("upandownGroundScript");
g4sc.y=10;
g4sc.time=10;
g4sc.isdes=true;

GameObject  g5;
upandownGroundScript g5sc;

if(rd2!=5){
g5 = (GameObject)Instantiate(grd6,new Vector3(61.25817f,11,0),Quaternion.identity);
 g5sc = (upandownGroundScript)g5.GetComponent("upandownGroundScript");
}else{
g5 = (GameObject)Instantiate(grd7,new Vector3(61.25817f,11,0),Quaternion.identity);
 g5sc = (upandownGroundScript)g5.GetComponent("upandownGroundScript");
 g5sc.isattack=true;
}




g5sc.y=-6.497338f;
g5sc.time=12;
g5sc.isdes=true;


}


// Spawned in statuses 2 and 3. g6 switches when rd2 is 0, and g8 when rd2 is 1.
if(nowstatus==2||nowstatus==3){

GameObject  g6;
upandownGroundScript g6sc;

if(rd2!=0){
g6 = (GameObject)Instantiate(grd6,new Vector3(97.5f,11,0),Quaternion.identity);
g6sc = (upandownGroundScript)g6.GetComponent("upandownGroundScript");
}else{
g6 = (GameObject)Instantiate(grd7,new Vector3(97.5f,11,0),Quaternion.identity);
 g6sc = (upandownGroundScript)g6.GetComponent("upandownGroundScript");
 g6sc.isattack=true;
}
g6sc.y=-6.497338f;
g6sc.time=12;
g6sc.isdes=true;

GameObject  g7 = (GameObject)Instantiate(grd6,new Vector3(102,-5.497338f,0),Quaternion.identity);
upandownGroundScript g7sc = (upandownGroundScript)g7.GetComponent("upandownGroundScript");
g7sc.y=10;
g7sc.time=10;
g7sc.isdes=true;





GameObject  g8;
upandownGroundScript g8sc;

if(rd2!=1){
g8 = (GameObject)Instantiate(grd6,new Vector3(106.5f,11,0),Quaternion.identity);
 g8sc = (upandownGroundScript)g8.GetComponent("upandownGroundScript");
}else{
g8 = (GameObject)Instantiate(grd7,new Vector3(106.5f,11,0),Quaternion.identity);
 g8sc = (upandownGroundScript)g8.GetComponent("upandownGroundScript");
 g8sc.isattack=true;
}




g8sc.y=-6.497338f;
g8sc.time=12;
g8sc.isdes=true;

GameObject  g9 = (GameObject)Instantiate(grd6,new Vector3(111,-5.497338f,0),Quaternion.identity);
upandownGroundScript g9sc = (upandownGroundScript)g9.GetComponent("upandownGroundScript");
g9sc.y=10;
g9sc.time=10;
g9sc.isdes=true;



}

// Spawned in statuses 3 and 4. These four platforms are always grd6.
if(nowstatus==3 || nowstatus==4){


GameObject  g10 = (GameObject)Instantiate(grd6,new Vector3(120.5f,-5.497338f,0),Quaternion.identity);
upandownGroundScript g10sc = (upandownGroundScript)g10.GetComponent("upandownGroundScript");
g10sc.y=10;
g10sc.time=10;
g10sc.isdes=true;

GameObject  g11 = (GameObject)Instantiate(grd6,new Vector3(125,-7.497338f,0),Quaternion.identity);
upandownGroundScript g11sc = (upandownGroundScript)g11.GetComponent("upandownGroundScript");
g11sc.y=10;
g11sc.time=12;
g11sc.isdes=true;

GameObject  g12 = (GameObject)Instantiate(grd6,new Vector3(129.5f,-5.497338f,0),Quaternion.identity);
upandownGroundScript g12sc = (upandownGroundScript)g12.GetComponent("upandownGroundScript");
g12sc.y=10;
g12sc.time=10;
g12sc.isdes=true;

GameObject  g13 = (GameObject)Instantiate(grd6,new Vector3(134,-7.497338f,0),Quaternion.identity);
upandownGroundScript g13sc = (upandownGroundScript)g13.GetComponent("upandownGroundScript");
g13sc.y=10;
g13sc.time=12;
g13sc.isdes=true;



}

// These four high platforms all check the same value. Example: with nowstatus 3 and rd2 equal to
// 1, g8 and g14–g17 all spawn as attacking grd7.
if(nowstatus==3 || nowstatus==4){

GameObject  g14;
upandownGroundScript g14sc;

if(rd2!=1){
 g14 = (GameObject)Instantiate(grd6,new Vector3(138.5f,11,0),Quaternion.identity);
g14sc = (upandownGroundScript)g14.GetComponent("upandownGroundScript");
}else{
g14 = (GameObject)Instantiate(grd7,new Vector3(138.5f,11,0),Quaternion.identity);
 g14sc = (upandownGroundScript)g14.GetComponent("upandownGroundScript");
 g14sc.isattack=true;
}

g14sc.y=-6.497338f;
g14sc.time=12;
g14sc.isdes=true;

GameObject  g15;
upandownGroundScript g15sc;

if(rd2!=1){
g15 = (GameObject)Instantiate(grd6,new Vector3(143,13,0),Quaternion.identity);
g15sc = (upandownGroundScript)g15.GetComponent("upandownGroundScript");
}else{

g15 = (GameObject)Instantiate(grd7,new Vector3(143,13,0),Quaternion.identity);
 g15sc = (upandownGroundScript)g15.GetComponent("upandownGroundScript");
 g15sc.isattack=true;	
}
g15sc.y=-6.497338f;
g15sc.time=13;
g15sc.isdes=true;




GameObject  g16 ;
upandownGroundScript g16sc;

if(rd2!=1){
g16 = (GameObject)Instantiate(grd6,new Vector3(147.5f,11,0),Quaternion.identity);
g16sc = (upandownGroundScript)g16.GetComponent("upandownGroundScript");
}else{

g16 = (GameObject)Instantiate(grd7,new Vector3(147.5f,11,0),Quaternion.identity);
 g16sc = (upandownGroundScript)g16.GetComponent("upandownGroundScript");
 g16sc.isattack=true;	
}

g16sc.y=-6.497338f;
g16sc.time=12;
g16sc.isdes=true;



GameObject  g17 ;
upandownGroundScript g17sc;

if(rd2!=1){
g17 = (GameObject)Instantiate(grd6,new Vector3(152,13,0),Quaternion.identity);
g17sc = (upandownGroundScript)g17.GetComponent("upandownGroundScript");
}else{

g17 = (GameObject)Instantiate(grd7,new Vector3(152,13,0),Quaternion.identity);
 g17sc = (upandownGroundScript)g17.GetComponent("upandownGroundScript");
 g17sc.isattack=true;	
}
g17sc.y=-6.497338f;
g17sc.time=13;
g17sc.isdes=true;


}


	// Starting a new coroutine instead of looping means each batch reads nowstatus afresh.
	yield return new WaitForSeconds(2.8f);
	StartCoroutine(creatupdownground());
}

	void Update () {
	// Same one-step-per-frame chain as level5_1, using eight thresholds from x>10 to x>147.
	if(mytransform.position.x>10 && nowenemycount2<=0){
	
	nowenemycount2++;
	
	Instantiate(enemy1,new Vector3(20.82386f,5.150598f,0),Quaternion.identity);
	Instantiate(enemy2,new Vector3(22.72407f,Random.Range(0.5f,6.7f),0),Quaternion.identity);
	
	// These calls show the scenery group again on every step. Calling them on an object that is
	// already active changes nothing.
	object1.SetActiveRecursively(true);
	
	
	}else if(mytransform.position.x>23 && nowenemycount2<=1){
	
	nowenemycount2++;
	
	Instantiate(enemy1,new Vector3(34.03166f,7.358697f,0),Quaternion.identity);
	Instantiate(enemy2,new Vector3(36.72407f,Random.Range(0.5f,6.7f),0),Quaternion.identity);
	
	
	object1.SetActiveRecursively(true);
	
	}else if(mytransform.position.x>37 && nowenemycount2<=2){
	
	nowenemycount2++;
		
	Instantiate(enemy1,new Vector3(48.21212f,7.358697f,0),Quaternion.identity);
	
	object1.SetActiveRecursively(true);
	
	}else if(mytransform.position.x>54 && nowenemycount2<=3){
	
	nowenemycount2++;
		
	Instantiate(enemy1,new Vector3(65.36758f,7.358697f,0),Quaternion.identity);
	Instantiate(enemy2,new Vector3(67.72407f,Random.Range(0.5f,6.7f),0),Quaternion.identity);
	object2.SetActiveRecursively(true);
	
	}else if(mytransform.position.x>69 && nowenemycount2<=4){
	
	nowenemycount2++;
	
	Instantiate(enemy1,new Vector3(80.74989f,5.999867f,0),Quaternion.identity);
	object2.SetActiveRecursively(true);
	}else if(mytransform.position.x>82 && nowenemycount2<=5){
	
	nowenemycount2++;
	
	Instantiate(enemy1,new Vector3(93.21606f,5.999867f,0),Quaternion.identity);
	Instantiate(enemy2,new Vector3(95.72407f,Random.Range(0.5f,6.7f),0),Quaternion.identity);
	object2.SetActiveRecursively(true);
	}else if(mytransform.position.x>106 && nowenemycount2<=6){
	
	nowenemycount2++;
	
	Instantiate(enemy1,new Vector3(117.0616f,5.999867f,0),Quaternion.identity);
	
	}else if(mytransform.position.x>147 && nowenemycount2<=7){
	
	nowenemycount2++;
	
	Instantiate(enemy1,new Vector3(158.1168f,5.999867f,0),Quaternion.identity);
	
	}
	// A separate if chain, so one enemy step and one status step can both fire in the same frame.
	// Example: x passing 77.91615 sets status 3. From the next batch on, both the g6–g9 groups and
	// the g10–g17 groups spawn.
	if(mytransform.position.x>20.40145 && nowenemycount<=0){

nowstatus=1;
		
		nowenemycount=nowenemycount+1;
		
		
		
		}else if(mytransform.position.x>71.9734 && nowenemycount<=1){
		
		nowenemycount=nowenemycount+1;
		nowstatus=2;
		}else if(mytransform.position.x>77.91615 && nowenemycount<=2){
		
		nowenemycount=nowenemycount+1;
		nowstatus=3;
		Instantiate(enemy2,new Vector3(90.72407f,Random.Range(0.5f,6.7f),0),Quaternion.identity);
		
		}else if(mytransform.position.x>121.5 && nowenemycount<=3){
		
		nowenemycount=nowenemycount+1;
		
		nowstatus=4;
		Instantiate(enemy2,new Vector3(132.72408f,Random.Range(0.5f,6.7f),0),Quaternion.identity);
		}

	}
}
