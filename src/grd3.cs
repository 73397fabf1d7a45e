/*
 * Moves a platform around a diamond in four 2-second iTween legs, each offset by 4.72145 in x and
 * 2.28565 in y with changing signs, chained through onComplete callbacks. The four legs sum to
 * zero, so the last one returns to the start and the loop begins again. A player entering the
 * trigger is parented to the platform and placed 0.8 above it, so it rides along, and is
 * unparented only when it leaves while jumping.
 */
using UnityEngine;
using System.Collections;

public class grd3 : MonoBehaviour
{
    ThirdPersonControllers pl;
    public bool isstartleft = true;
    void Start()
    {
        if (isstartleft)
        {
            StartCoroutine(left2up());
        }
        else
        {
            // The loop then begins with the leg that leaves the right corner; the path still
            // closes because the legs cancel out.
            StartCoroutine(right2rdown());
        }

    }
    IEnumerator left2up()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x + 4.72145f, "y", transform.position.y + 2.28565f, "time", 2, "EaseType", "easeInOutQuad", "onComplete", "left2updone"));
        yield return null;
    }
    IEnumerator left2updone()
    {

        StartCoroutine(up2right());
        yield return null;

    }

    IEnumerator up2right()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x + 4.72145f, "y", transform.position.y - 2.28565f, "time", 2, "EaseType", "easeInOutQuad", "onComplete", "up2rightdone"));
        yield return null;
    }

    IEnumerator up2rightdone()
    {
        StartCoroutine(right2rdown());
        yield return null;

    }

    IEnumerator right2rdown()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x - 4.72145f, "y", transform.position.y - 2.28565f, "time", 2, "EaseType", "easeInOutQuad", "onComplete", "right2rdowndone"));
        yield return null;
    }

    IEnumerator right2rdowndone()
    {
        StartCoroutine(down2left());
        yield return null;

    }


    IEnumerator down2left()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x - 4.72145f, "y", transform.position.y + 2.28565f, "time", 2, "EaseType", "easeInOutQuad", "onComplete", "down2leftdone"));
        yield return null;
    }

    IEnumerator down2leftdone()
    {
        StartCoroutine(left2up());
        yield return null;

    }


    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            pl = (ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
            
                // isongunground stops the player from being re-parented and re-snapped if the
                // trigger fires again while already riding.
                if (!pl.isongunground)
                {
                    pl.isongunground = true;
                    other.transform.parent = transform;
                    // Snaps the player to 0.8 above the platform's origin in y, keeping its x and
                    // z.
                    other.transform.position = new Vector3(other.transform.position.x, transform.position.y + 0.8f, other.transform.position.z);


                }

           

        }

    }


    void OnTriggerExit(Collider other)
    {



        if (other.gameObject.tag == "Player")
        {

            pl = (ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");

            // Only leaving during a jump releases the player; exiting any other way keeps
            // isongunground set and the parent in place.
            if (pl.jumping && pl.isongunground)
            {
                pl.isongunground = false;
                other.transform.parent = null;

            }
        }

    }

}
