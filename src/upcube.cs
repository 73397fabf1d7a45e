/*
 * A cube in the level 6 boss area that rises to y 2.75976 over 1 second and checks itself once a
 * second. When it has no children, it spawns a new upcublelevel6 prefab, alternating between x
 * 102.9055 and 113.6603 by flipping level6_3.isleft, and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class upcube : MonoBehaviour
{
    private GameObject tself;
    private bool isdo;
    private level6_3 mainAiScript;
    // Use this for initialization
    void Start()
    {
        mainAiScript = (level6_3)GameObject.Find("Main Camera").GetComponent("level6_3");
        tself = (GameObject)Resources.Load("upcublelevel6");
        iTween.MoveTo(gameObject, iTween.Hash("y", 2.75976, "time", 1, "EaseType", "easeInOutQuad"));

        StartCoroutine(ds());
    }


    IEnumerator ds()
    {
        // isdo limits the swap to one per cube; childCount 0 means nothing is parented to it at
        // the moment of the check.
        if (!isdo && transform.childCount == 0)
        {
            isdo = true;
            // With isleft false, the new cube goes to x 102.9055 and isleft becomes true, so the
            // next swap places it at 113.6603.
            if (!mainAiScript.isleft)
            {
                mainAiScript.isleft = true;
                Instantiate(tself, new Vector3(102.9055f, -2.081821f, transform.position.z), Quaternion.identity);


            }
            else
            {
                mainAiScript.isleft = false;
                Instantiate(tself, new Vector3(113.6603f, -2.081821f, transform.position.z), Quaternion.identity);

            }

            Destroy(gameObject);
        }

        yield return new WaitForSeconds(1f);
        StartCoroutine(ds());
    }




}
