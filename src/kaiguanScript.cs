/*
 * A switch: each player touch while GlobalVar.isable plays a sound and turns it 30 degrees, and
 * the third touch counted while the linked shuizhuScript is not ispeng calls dopeng and resets the
 * count.
 */
using UnityEngine;

public class kaiguanScript : MonoBehaviour
{
    public GameObject shuizhu;
    private shuizhuScript szsc;
    private int touchcount;


    void Start()
    {
        szsc = (shuizhuScript)shuizhu.GetComponent("shuizhuScript");
        touchcount = 0;

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && GlobalVar.isable)
        {
            audio.Play();
            iTween.RotateAdd(gameObject, new Vector3(0, 0, 30), 0.5f);
            if (!szsc.ispeng)
            {
                touchcount++;
            }
            if (touchcount == 3)
            {
                szsc.dopeng();
                touchcount = 0;
            }
        }

    }

}
