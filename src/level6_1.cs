/*
 * First part of level 6. Awake sets GlobalVar.isable and the timer to alltime. Start resets the
 * carried-over time and score increase, records the score, level "6", next level "7-1" and
 * starfen, saves, and deactivates object1 to object5 and object22. Update then switches these
 * groups on as the object's x passes fixed thresholds, turning earlier ones off further along.
 */
using UnityEngine;

public class level6_1 : MonoBehaviour
{
    public int alltime;
    public int starfen;
    private int nowenemycount;
    private GameObject object1;
    private GameObject object2;
    private GameObject object22;
    private GameObject object3;
    private GameObject object4;
    private GameObject object5;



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
        GlobalVar.nowBigLevel = "6";
        GlobalVar.nextlevel = "7-1";
        GlobalVar.starfen = starfen;
        GlobalVar.saveslot();

        // GameObject.Find does not find inactive objects, so each group is looked up while still
        // active, cached and only then switched off.
        object1 = GameObject.Find("object1");
        object1.SetActiveRecursively(false);
        object2 = GameObject.Find("object2");
        object2.SetActiveRecursively(false);
        object22 = GameObject.Find("object22");
        object22.SetActiveRecursively(false);
        object3 = GameObject.Find("object3");
        object3.SetActiveRecursively(false);
        object4 = GameObject.Find("object4");
        object4.SetActiveRecursively(false);
        object5 = GameObject.Find("object5");
        object5.SetActiveRecursively(false);
        
    }

    void Update()
    {
        // nowenemycount is the index of the next step, and the else-if chain runs at most one step
        // per frame. For example, if x is already 60 with the count at 0, object1, object2 and
        // object22 come on over three successive frames.
        if (transform.position.x > 6.215142 && nowenemycount <= 0)
        {
            nowenemycount++;
            object1.SetActiveRecursively(true);

        }
        else if (transform.position.x > 16.40019 && nowenemycount <= 1)
        {
            nowenemycount++;
            object2.SetActiveRecursively(true);
        }
        else if (transform.position.x > 28.58929 && nowenemycount <= 2)
        {
            nowenemycount++;
            object22.SetActiveRecursively(true);
        }
        else if (transform.position.x > 49.38688 && nowenemycount <= 3)
        {
            // From this step on, earlier groups go off as new ones come on; for example, crossing
            // 49.38688 turns object3 on and object1 off.
            nowenemycount++;
            object3.SetActiveRecursively(true);
            object1.SetActiveRecursively(false);

        }
        else if (transform.position.x > 67.43867 && nowenemycount <= 4)
        {
            nowenemycount++;
            object4.SetActiveRecursively(true);
            object2.SetActiveRecursively(false);
        }
        else if (transform.position.x > 93.54243 && nowenemycount <= 5)
        {
            nowenemycount++;
            object5.SetActiveRecursively(true);
            object22.SetActiveRecursively(false);
            // nowenemycount is now 6, so no branch fires again.
            object3.SetActiveRecursively(false);



        }


    }


}
