/*
 * Drives a level by this object's x position. Awake resets the global timer from alltime, and
 * Start hides five scene objects and records level fields before saving the slot. Each frame a
 * chain of x thresholds spawns the enemy2 prefab at fixed points and reveals the hidden objects.
 * nowenemycount counts finished steps, so each step fires once, in order.
 */
using UnityEngine;

public class level1_1 : MonoBehaviour {
    public  int alltime;
    private int nowenemycount;
    public	int	starfen;//关卡星数
    private GameObject enemy1, enemy2, object1, object2, object3, object4, object5;
    void Awake () {
         GlobalVar.isable = true;
         GlobalVar.nowtime = alltime;
    }
    // Use this for initialization
    void Start () {
     nowenemycount = 0;
     enemy1 = (GameObject)Resources.Load("enemies/laoshuPrefab");
     enemy2 = (GameObject)Resources.Load("enemies/shePrefab");
	 object1 = GameObject.Find("object1");
	 // GameObject.Find only finds active objects, so each object is looked up before it is
	 // deactivated. The stored reference is what later reactivates it.
	 object1.SetActiveRecursively(false);
 	 object2 = GameObject.Find("object2");
     object2.SetActiveRecursively(false);
 	 object3 = GameObject.Find("object3");
     object3.SetActiveRecursively(false);
 	 object4 = GameObject.Find("object4");
     object4.SetActiveRecursively(false);
 	 object5 = GameObject.Find("object5");
     object5.SetActiveRecursively(false);
	      GlobalVar.lastllevetime=0;
        GlobalVar.lastlevelfenincrese =0;
        GlobalVar.lastlevelfen = GlobalVar.nowfen;
        GlobalVar.nowBigLevel = "1";
        GlobalVar.nextlevel="2-1";
        GlobalVar.starfen = starfen;
        GlobalVar.saveslot();
     }
	 
	  
    // Update is called once per frame
    void Update () {
		// Only one branch runs per frame, and each raises nowenemycount by one. For example, at x
		// = 12, the x>3 step runs first (count 0→1) and the x>10 step runs on the next frame
		// (1→2).
		if(transform.position.x>3&&nowenemycount<=0){
        nowenemycount++;//she
		Instantiate(enemy2,new Vector3(20.20127f,4.62925f,0),Quaternion.identity);
        object1.SetActiveRecursively(true);
	        } else if(transform.position.x>10&&nowenemycount<=1){
        nowenemycount++;
		Instantiate(enemy2,new Vector3(26.36429f,0.3236017f,0),Quaternion.identity);//she
        object2.SetActiveRecursively(true);
	        }else if(transform.position.x>18&&nowenemycount<=2){
        nowenemycount++;
		Instantiate(enemy2,new Vector3(30.50847f,4.768908f,0),Quaternion.identity);//she
	        }else if(transform.position.x>30&&nowenemycount<=3){
        nowenemycount++;
		Instantiate(enemy2,new Vector3(45.87241f,2.183768f,0),Quaternion.identity);//she
        object3.SetActiveRecursively(true);
	        }else if(transform.position.x>40&&nowenemycount<=4){
        nowenemycount++;
		Instantiate(enemy2,new Vector3(53.23233f,4.566509f,0),Quaternion.identity);//she
        object4.SetActiveRecursively(true);
	        }else if(transform.position.x>58&&nowenemycount<=5){
        nowenemycount++;
	        }else if(transform.position.x>60&&nowenemycount<=6){
        nowenemycount++;
        object5.SetActiveRecursively(true);
	        }
	}
}
