/*
 * Final part of level 7: it carries the time over, records the score and saves, and loads the
 * wenzi enemy from Resources. Once x passes 28.87203 it spawns that enemy at a fixed point and
 * switches the head object's audio to the looping boss track.
 */
using UnityEngine;

public class level7_3 : MonoBehaviour
{
    private int nowenemycount;
    private Transform mytransform;
    private HeadScript head;
    private GameObject hd;
    private GameObject theb;
    private GameObject enemy1;

    // Use this for initialization
    void Awake()
    {
        GlobalVar.isable = true;
        GlobalVar.nowtime = GlobalVar.lastllevetime;
    }

    void Start()
    {

        GlobalVar.lastlevelfen = GlobalVar.nowfen;
        GlobalVar.saveslot();
        mytransform = transform;
        hd = GameObject.Find("headprefab");
        head = (HeadScript)hd.GetComponent("HeadScript");
        enemy1 = (GameObject)Resources.Load("enemies/wenzi");
    }

    void Update()
    {
        // nowenemycount reaches 1 right after the spawn, so the enemy is created only once.
        if (mytransform.position.x > 28.87203 && nowenemycount <= 0)
        {



            Instantiate(enemy1, new Vector3(31.73787f, 11.64204f, 0f), Quaternion.identity);

            nowenemycount++;
            iTween.AudioTo(hd, 0f, 1.0f, 1.0f);
            head.audio.clip = head.bossmuisc;
            head.audio.Play();
            head.audio.loop = true;
            iTween.AudioTo(hd, 1f, 1.0f, 1.0f);

        }

    }
    



}
