/*
 * Third part of level 6 and its boss. It carries the time over, saves, deactivates object1 to
 * object4 and, as x passes fixed thresholds, switches these groups on and off. Past x 109 it
 * starts the boss music and calls startboss, which marks one of three xixueguiBossAi clones as
 * true and fades all three in. The clones call back into startboss, attack, doshanshuo and doover,
 * and read and decrement livecount here as the boss's shared life count.
 */
using UnityEngine;

public class level6_3 : MonoBehaviour
{
    /// <summary>
    /// Shared boss lives: a hit on the true clone decrements this, and reaching 0 ends the fight.
    /// Start resets it to 5 regardless of the inspector value.
    /// </summary>
    public int livecount = 5;
    /// <summary>
    /// upcube reads and flips this flag to alternate the side where it respawns; Start resets it to
    /// true.
    /// </summary>
    public bool isleft = true;
    public AudioClip diua;
    public AudioClip jiaoa;
    public GameObject x1, x2, x3;
    /// <summary>
    /// Cached components of x1, x2 and x3, used for every broadcast below.
    /// </summary>
    xixueguiBossAi x1s, x2s, x3s;

    private int nowenemycount;
    private Transform mytransform;
    private HeadScript head;
    private GameObject hd;
    private GameObject object1;
    private GameObject object2;
    private GameObject object3;
    private GameObject object4;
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

        isleft = true;
        livecount = 5;

        x1s = (xixueguiBossAi)x1.GetComponent("xixueguiBossAi");
        x2s = (xixueguiBossAi)x2.GetComponent("xixueguiBossAi");
        x3s = (xixueguiBossAi)x3.GetComponent("xixueguiBossAi");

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
        // This uses the same one-step-per-frame chain as the other levels; the step past 94.43759
        // only switches groups off.
        if (mytransform.position.x > 5.930851 && nowenemycount <= 0)
        {

            nowenemycount++;
            object1.SetActiveRecursively(true);
        }
        else if (mytransform.position.x > 18.80457 && nowenemycount <= 1)
        {

            nowenemycount++;
            object2.SetActiveRecursively(true);
        }
        else if (mytransform.position.x > 41.86992 && nowenemycount <= 2)
        {
            nowenemycount++;
            object3.SetActiveRecursively(true);
            object1.SetActiveRecursively(false);

        }
        else if (mytransform.position.x > 64.30953 && nowenemycount <= 3)
        {
            nowenemycount++;
            object4.SetActiveRecursively(true);

        }
        else if (mytransform.position.x > 94.43759 && nowenemycount <= 4)
        {
            nowenemycount++;
            object2.SetActiveRecursively(false);
            object3.SetActiveRecursively(false);


        }
        else if (mytransform.position.x > 109 && nowenemycount <= 5)
        {
            // The last step clears object4, fades the head object's audio over to the looping boss
            // track and starts the first round; the count then reaches 6, so the chain stops.
            object4.SetActiveRecursively(false);
            iTween.AudioTo(hd, 0f, 1.0f, 1.0f);
            head.audio.clip = head.bossmuisc;
            head.audio.Play();
            head.audio.loop = true;
            iTween.AudioTo(hd, 1f, 1.0f, 1.0f);

            nowenemycount++;
            startboss();
        }
    }

    /// <summary>
    /// Starts a round: it picks the true clone, plays jiaoa and fades all three clones in. Besides
    /// Update, each clone calls this after its attack or its flash-and-fade ends.
    /// </summary>
    public void startboss()
    {
        // Range with ints excludes the max, so trueclone is 0, 1 or 2: one clone is true.
        int trueclone = Random.Range(0, 3);

        if (trueclone == 0)
        {
            x1s.istrue = true;
            x2s.istrue = false;
            x3s.istrue = false;

        }
        else if (trueclone == 1)
        {
            x1s.istrue = false;
            x2s.istrue = true;
            x3s.istrue = false;

        }
        else if (trueclone == 2)
        {
            x1s.istrue = false;
            x2s.istrue = false;
            x3s.istrue = true;
        }



        audio.clip = jiaoa;
        audio.Play();

        x1s.doshow();
        x2s.doshow();
        x3s.doshow();
    }

    /// <summary>
    /// Ends the fight: every clone explodes and destroys itself a second later.
    /// </summary>
    public void doover()
    {
        x1s.doover();
        x2s.doover();
        x3s.doover();
    }

    /// <summary>
    /// Called when a false clone is hit: it plays diua and makes all three clones attack at once.
    /// </summary>
    public void attack()
    {


        audio.clip = diua;
        audio.Play();
        x1s.doattack();
        x2s.doattack();
        x3s.doattack();
    }


    /// <summary>
    /// Called when the true clone is hit with lives left: all three flash, fade out, and then each
    /// calls startboss.
    /// </summary>
    public void doshanshuo() {
        StartCoroutine(x1s.shanshuo());
        StartCoroutine(x2s.shanshuo());
        StartCoroutine(x3s.shanshuo());
    
    }
}
