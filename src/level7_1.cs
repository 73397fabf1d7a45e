/*
 * First part of level 7. Awake sets GlobalVar.isable and the timer to alltime. Start resets the
 * carried-over time and score increase, records the score, level "7", next level "8-1" and
 * starfen, saves, and deactivates object1 to object4. Update switches the groups on in order as x
 * passes fixed thresholds and turns object1 off at the third step.
 */
using UnityEngine;

public class level7_1 : MonoBehaviour
{
    public int alltime;
    public int starfen;
    private int nowenemycount;
    private GameObject object1;
    private GameObject object2;

    private GameObject object3;
    private GameObject object4;


    // Use this for initialization
    void Awake()
    {
        GlobalVar.isable = true;
        GlobalVar.nowtime = alltime;
    }

    void Start()
    {
        nowenemycount = 0;
        GlobalVar.lastllevetime = 0;
        GlobalVar.lastlevelfenincrese = 0;
        GlobalVar.lastlevelfen = GlobalVar.nowfen;
        GlobalVar.nowBigLevel = "7";
        GlobalVar.nextlevel = "8-1";
        GlobalVar.starfen = starfen;
        GlobalVar.saveslot();

        // Each group is looked up before it is deactivated, because GameObject.Find skips inactive
        // objects.
        object1 = GameObject.Find("object1");
        object1.SetActiveRecursively(false);
        object2 = GameObject.Find("object2");
        object2.SetActiveRecursively(false);
        object3 = GameObject.Find("object3");
        object3.SetActiveRecursively(false);
        object4 = GameObject.Find("object4");
        object4.SetActiveRecursively(false);


    }

    void Update()
    {
        // At most one step runs per frame. For example, starting at x 60 activates object1,
        // object2 and object3 on three successive frames, and object4 waits until x passes
        // 69.12691.
        if (transform.position.x > 8.327117 && nowenemycount <= 0)
        {
            nowenemycount++;
            object1.SetActiveRecursively(true);

        }
        else if (transform.position.x > 23.98774 && nowenemycount <= 1)
        {
            nowenemycount++;
            object2.SetActiveRecursively(true);
        }
        else if (transform.position.x > 53.92695 && nowenemycount <= 2)
        {
            nowenemycount++;
            object3.SetActiveRecursively(true);
            object1.SetActiveRecursively(false);
        }
        else if (transform.position.x > 69.12691 && nowenemycount <= 3)
        {
            nowenemycount++;
            object4.SetActiveRecursively(true);

        }


    }
}
