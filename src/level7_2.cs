/*
 * Second part of level 7: it carries over the previous level's time, records the score and saves,
 * keeps object1 active and deactivates object2 to object6. Update then steps through six x
 * thresholds, activating later groups and switching earlier ones off.
 */
using UnityEngine;

public class level7_2 : MonoBehaviour
{

    private int nowenemycount;
    private GameObject object1;
    private GameObject object2;
    private GameObject object3;
    private GameObject object4;
    private GameObject object5;
    private GameObject object6;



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
        // object1 is left active from the start and only goes off at the fourth step.
        object1 = GameObject.Find("object1");
        object2 = GameObject.Find("object2");
        object2.SetActiveRecursively(false);
        object3 = GameObject.Find("object3");
        object3.SetActiveRecursively(false);
        object4 = GameObject.Find("object4");
        object4.SetActiveRecursively(false);
        object5 = GameObject.Find("object5");
        object5.SetActiveRecursively(false);
        object6 = GameObject.Find("object6");
        object6.SetActiveRecursively(false);

        GlobalVar.lastlevelfen = GlobalVar.nowfen;
        GlobalVar.saveslot();
        mytransform = transform;
        hd = GameObject.Find("headprefab");
        head = (HeadScript)hd.GetComponent("HeadScript");

    }

    void Update()
    {
        // The first step only advances the counter, so object2 waits for x to pass 8.642601 and
        // then 13.64077 on a later frame.
        if (transform.position.x > 8.642601 && nowenemycount <= 0)
        {
            nowenemycount++;

        }
        else if (transform.position.x > 13.64077 && nowenemycount <= 1)
        {
            nowenemycount++;
            object2.SetActiveRecursively(true);
        }
        else if (transform.position.x > 27.96512 && nowenemycount <= 2)
        {
            nowenemycount++;
            object3.SetActiveRecursively(true);
        }
        else if (transform.position.x > 56.43126 && nowenemycount <= 3)
        {
            nowenemycount++;
            // Passing 56.43126 brings in object4 and removes object1 and object2.
            object4.SetActiveRecursively(true);

            object2.SetActiveRecursively(false);
            object1.SetActiveRecursively(false);

        }
        else if (transform.position.x > 70.26132 && nowenemycount <= 4)
        {
            nowenemycount++;
            object5.SetActiveRecursively(true);
        }
        else if (transform.position.x > 97.6501 && nowenemycount <= 5)
        {
            nowenemycount++;
            // Final step: object6 on, object3 and object4 off; the count becomes 6 and no branch
            // fires again.
            object6.SetActiveRecursively(true);
            object3.SetActiveRecursively(false);
            object4.SetActiveRecursively(false);

        }



    }




}
