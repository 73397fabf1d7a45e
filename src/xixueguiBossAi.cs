/*
 * One of three clones in the level 6 boss fight, driven by level6_3. doshow fades it in and tags
 * it enemy, and a once-a-second heart loop counts the seconds it is visible and triggers an
 * attack. An attack explodes the clone, fires three yuci copies at random angles and, 4 seconds
 * later, asks level6_3 for a new round. behited applies a hit: on the true clone it costs a life
 * and flashes every clone, or ends the fight at 0 lives; on a false clone all three attack.
 */
using UnityEngine;
using System.Collections;

public class xixueguiBossAi : MonoBehaviour
{
    /// <summary>
    /// Main sprite: its alpha is tweened for fades and its renderer is toggled for flashing and
    /// explosions.
    /// </summary>
    public tk2dAnimatedSprite enAm;
    private bool islive;
    /// <summary>
    /// True while fading, flashing or exploded; in that state hits are ignored and seconds are not
    /// counted.
    /// </summary>
    private bool ishide;
    private GameObject thplayer;
    /// <summary>
    /// Explosion sprite, shown in place of enAm during an attack and at the end.
    /// </summary>
    public tk2dAnimatedSprite baoza;
    private bool isheartstarted;
    private EnmeyController rr;
    private CharacterController cr;
    public GameObject yuci;
    public bool istrue;
    private level6_3 mainAiScript;


    private GameObject levelfalish;
    int shownseconds;

    // Use this for initialization
    void Start()
    {
        // It starts with alpha 0 and the renderer on, so the clone only appears through doshow's
        // fade-in.
        enAm.color = new Color(1f, 1f, 1f, 0f);
        enAm.renderer.enabled = true;
        baoza.renderer.enabled = false;
        ishide = true;
        islive = true;
        isheartstarted = false;
        shownseconds = 0;
        mainAiScript = (level6_3)GameObject.Find("Main Camera").GetComponent("level6_3");
        rr = (EnmeyController)gameObject.GetComponent("EnmeyController");
        levelfalish = (GameObject)Resources.Load("levelfalishPrafab");
        cr = (CharacterController)gameObject.GetComponent("CharacterController");

    }

    public void doshow()
    {
        // The clone stays untagged while fading in and only gets the enemy tag from doshowdone.
        gameObject.tag = "Untagged";
        enAm.color = new Color(1, 1, 1, 0);
        shownseconds = 0;
        ishide = true;
        // fadeInTween receives 0 to 1 over 1.5 seconds as alpha, and doshowdone runs at the end.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 1.5, "onUpdate", "fadeInTween", "onComplete", "doshowdone"));
    }

    IEnumerator doshowdone()
    {
        shownseconds = 0;
        ishide = false;
        gameObject.tag = "enemy";
        // heart starts only once per clone; later rounds reuse the same loop.
        if (!isheartstarted)
        {
            StartCoroutine(heart());
            isheartstarted = true;
        }

        yield return null;
    }

    /// <summary>
    /// Ticks once a second. shownseconds counts visible seconds, and the attack comes when it is
    /// &gt; 2 (4th tick), or &gt; 0 once no lives are left.
    /// </summary>
    IEnumerator heart()
    {
        if (mainAiScript.livecount > 0)
        {
            if (shownseconds > 2)
            {

                doattack();
            }


        }
        else
        {

            if (shownseconds > 0)
            {
                doattack();
            }
        }

        // Counting comes after the check, so a clone is visible for a full second before each
        // count it is tested on.
        if (!ishide)
        {
            shownseconds++;
        }

        yield return new WaitForSeconds(1);

        // Restarts itself every second; the loop ends when doover's overs destroys the object.
        StartCoroutine(heart());
    }

    public void doattack()
    {

        // Untagging and setting ishide stop hits and second counting until the next doshow.
        gameObject.tag = "Untagged";
        ishide = true;
        shownseconds = 0;
        enAm.renderer.enabled = false;
        baoza.renderer.enabled = true;
        baoza.Play("explosion");
        Quaternion rotation = Quaternion.identity;

        // Random.Range with ints excludes -120, so each yuci copy is rotated -240 to -121 degrees
        // about z.
        var zx = Random.Range(-240, -120);
        rotation.eulerAngles = new Vector3(0, 0, zx);
        if (islive)
        {
            Instantiate(yuci, new Vector3(transform.position.x, transform.position.y, -0.5f), rotation);
        }
        zx = Random.Range(-240, -120);
        rotation.eulerAngles = new Vector3(0, 0, zx);
        if (islive)
        {
            Instantiate(yuci, new Vector3(transform.position.x, transform.position.y, -0.5f), rotation);
        }
        zx = Random.Range(-240, -120);
        rotation.eulerAngles = new Vector3(0, 0, zx);
        if (islive)
        {
            Instantiate(yuci, new Vector3(transform.position.x, transform.position.y, -0.5f), rotation);
        }


        // This runs whether the attack came from heart or from a hit broadcast, so every clone
        // that attacks calls startboss 4 seconds later.
        StartCoroutine(waittostart());

    }

    IEnumerator waittostart()
    {
        yield return new WaitForSeconds(4);
        enAm.renderer.enabled = true;
        baoza.renderer.enabled = false;
        mainAiScript.startboss();
    }

    IEnumerator behited(float xflag)
    {


        // Hits while hidden, fading, flashing or exploded have no effect.
        if (!ishide)
        {

            if (istrue)
            {

                // With livecount at 5, the fifth hit on the true clone brings it to 0 and ends the
                // fight. Each earlier hit flashes every clone and leads to a new round with a
                // newly chosen true clone.
                mainAiScript.livecount--;
                if (mainAiScript.livecount <= 0)
                {

                    mainAiScript.doover();

                    GameObject falishpre = (GameObject)Instantiate(levelfalish);
                    levelfalish falishpreC = (levelfalish)falishpre.GetComponent("levelfalish");
                    // Passes fixed x and y bounds to the spawned levelfalish component.
                    falishpreC.xleft = 104.669f;
                    falishpreC.xright = 112.8624f;
                    falishpreC.ytop = 12.12332f;
                    falishpreC.yfoot = -1.405443f;


                }
                else
                {
                    ishide = true;
                    shownseconds = 0;
                    mainAiScript.doshanshuo();
                }

            }
            else
            {
                // A hit on a false clone makes all three clones attack at once.
                mainAiScript.attack();
            }



        }







        yield return null;
    }


    /// <summary>
    /// Final explosion; overs destroys the object a second later, which also stops heart.
    /// </summary>
    public void doover()
    {
        ishide = true;
        shownseconds = 0;
        enAm.renderer.enabled = false;
        baoza.renderer.enabled = true;
        baoza.Play("explosion");
        StartCoroutine(overs());

    }

    IEnumerator overs()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Public so level6_3 can start it on each clone. It flashes the sprite three times at
    /// 0.1-second steps, then fades alpha from 1 to 0 over 1 second and calls dohidedone.
    /// </summary>
    public IEnumerator shanshuo()
    {
        ishide = true;
        shownseconds = 0;

        enAm.renderer.enabled = false;
        yield return new WaitForSeconds(0.1f);
        enAm.renderer.enabled = true;
        yield return new WaitForSeconds(0.1f);
        enAm.renderer.enabled = false;
        yield return new WaitForSeconds(0.1f);
        enAm.renderer.enabled = true;
        yield return new WaitForSeconds(0.1f);
        enAm.renderer.enabled = false;
        yield return new WaitForSeconds(0.1f);
        enAm.renderer.enabled = true;


        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0f, "time", 1, "onUpdate", "fadeOutTween", "onComplete", "dohidedone"));


    }

    IEnumerator dohidedone()
    {
        // Each clone that finished fading calls this, so one flash cycle across three clones calls
        // startboss three times.
        mainAiScript.startboss();
        yield return null;

    }


    void fadeOutTween(float val)
    {

        enAm.color = new Color(1f, 1f, 1f, val);

    }

    void fadeInTween(float val)
    {
        enAm.color = new Color(1f, 1f, 1f, val);
    }
}
