/*
 * Moves the object back and forth along x by 2.28 units, each leg taking 2 seconds with
 * ease-in-out; iTween's onComplete calls vodone1, which flips lefttoright and starts the next leg,
 * so the swing never stops.
 */
using UnityEngine;
using System.Collections;

public class grd2A : MonoBehaviour
{
    private float startx;
    public bool lefttoright;
    void Start()
    {

        startx = transform.position.x;
        StartCoroutine(piao());

    }
    IEnumerator piao()
    {

        if (lefttoright)
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x + 2.28f, "time", 2, "EaseType", "easeInOutQuad", "onComplete", "vodone1"));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x - 2.28f, "time", 2, "EaseType", "easeInOutQuad", "onComplete", "vodone1"));
        }

        yield return null;
    }

    IEnumerator vodone1()
    {
        lefttoright = !lefttoright;
        StartCoroutine(piao());
        yield return null;
    }

}
