using UnityEngine;

/// <summary>
/// Switch: each touch rotates it 30°. On the third touch while shuizhu is not "peng" it fires
/// dopeng and the count resets.
/// </summary>
public class kaiguanScript : MonoBehaviour
{
    public GameObject shuizhu;
    private shuizhuScript szsc;
    private int flag;


    void Start()
    {
        szsc = (shuizhuScript)shuizhu.GetComponent("shuizhuScript");
        flag = 0;

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && GlobalVar.isable)
        {
            audio.Play();
            iTween.RotateAdd(gameObject, new Vector3(0, 0, 30), 0.5f);
            if (!szsc.ispeng)
            {
                // Touches while ispeng is true play the sound and rotate but don't count.
                flag++;
            }
            if (flag == 3)
            {
                szsc.dopeng();
                flag = 0;
            }
        }

    }

}
