/*
 * Second part of level 6, driven upward: it carries over the previous level's time, records the
 * score and saves, and deactivates object1 to object4. Update then activates them as the object's
 * y passes fixed heights, turning object1 off again at the last step.
 */
using UnityEngine;

public class level6_2 : MonoBehaviour
{

    private int nowenemycount;
    private GameObject object1;
    private GameObject object2;
    private GameObject object3;
    private GameObject object4;

    private Transform mytransform;
    private HeadScript head;
    private GameObject hd;

    // Use this for initialization
    void Awake()
    {
        GlobalVar.isable = true;
        GlobalVar.nowtime = GlobalVar.lastllevetime;
    }

    void Start()
    {
        // Each group is found while still active, because GameObject.Find skips inactive objects,
        // then switched off until its height is reached.
        object1 = GameObject.Find("object1");
        object1.SetActiveRecursively(false);
        object2 = GameObject.Find("object2");
        object2.SetActiveRecursively(false);
        object3 = GameObject.Find("object3");
        object3.SetActiveRecursively(false);
        object4 = GameObject.Find("object4");
        object4.SetActiveRecursively(false);


        GlobalVar.lastlevelfen = GlobalVar.nowfen;
        GlobalVar.saveslot();
        mytransform = transform;
        hd = GameObject.Find("headprefab");
        head = (HeadScript)hd.GetComponent("HeadScript");

    }

    void Update()
    {
        // Steps fire in order, at most one per frame: the count must not exceed the step index and
        // y must exceed that step's height. For example, y 15 with the count at 1 activates
        // object2.
        if (transform.position.y > 8.642601 && nowenemycount <= 0)
        {
            nowenemycount++;
            object1.SetActiveRecursively(true);

        }
        else if (transform.position.y > 14.11744 && nowenemycount <= 1)
        {
            nowenemycount++;
            object2.SetActiveRecursively(true);
        }
        else if (transform.position.y > 21.11306 && nowenemycount <= 2)
        {
            nowenemycount++;
            object3.SetActiveRecursively(true);
        }
        else if (transform.position.y > 27.25706 && nowenemycount <= 3)
        {
            nowenemycount++;
            object4.SetActiveRecursively(true);
            object1.SetActiveRecursively(false);

        }
    }



}
