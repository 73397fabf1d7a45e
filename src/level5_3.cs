/*
 * Boss section of level 5 on a moving object: it carries the time left over from the previous
 * level, records the score and saves. Once the object's x passes 10, it spawns one xuerenBoss,
 * switches the head object's audio to the looping boss track and starts doAi.
 */
using UnityEngine;
using System.Collections;

public class level5_3 : MonoBehaviour
{
    private int nowenemycount;
    private Transform mytransform;
    private HeadScript head;
    private GameObject hd;
    private GameObject theb;
    public GameObject thecul;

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
        enemy1 = (GameObject)Resources.Load("enemies/xuerenBoss");
    }

    void Update()
    {
        // nowenemycount rises right after the spawn, so this branch fires only once.
        if (mytransform.position.x > 10f && nowenemycount <= 0)
        {



            Instantiate(enemy1, new Vector3(19.45441f, 1.990072f, 0f), Quaternion.identity);


            nowenemycount++;
            // The clip is swapped between two AudioTo calls that set volume 0 and then 1, each at
            // pitch 1 over 1 second.
            iTween.AudioTo(hd, 0f, 1.0f, 1.0f);
            head.audio.clip = head.bossmuisc;
            head.audio.Play();
            head.audio.loop = true;
            iTween.AudioTo(hd, 1f, 1.0f, 1.0f);

            StartCoroutine(doAi());

        }

    }
    
    /// <summary>
    /// Once a second while GlobalVar.isable, drops a copy of thecul from y 12 to about 0.38 if no
    /// object tagged CubeThing exists; when isable is false it returns without rescheduling, which
    /// ends the loop.
    /// </summary>
    IEnumerator doAi()
    {
        if (GlobalVar.isable)
        {

            if (GameObject.FindGameObjectsWithTag("CubeThing").Length==0) {
                theb = (GameObject)Instantiate(thecul, new Vector3(15.49785f, 12f, 0), Quaternion.identity);
                iTween.MoveTo(theb, new Vector3(15.49785f, 0.3770536f, 0.03f), 1.0f);
            }

            yield return new WaitForSeconds(1f);
            StartCoroutine(doAi());
        }


    }

}
