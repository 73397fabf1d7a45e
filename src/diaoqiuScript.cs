/*
 * Drops a spinning hazard 14 units over 3 seconds while turning it 720 degrees about y, then
 * clones it back at its start height and destroys the old one, so each clone repeats the cycle; a
 * player touching it loses a life.
 */
using UnityEngine;
using System.Collections;

public class diaoqiuScript : MonoBehaviour
{
    ThirdPersonControllers pl;

    void Start()
    {


        transform.Rotate(0, 0, 90);
        iTween.RotateAdd(gameObject, iTween.Hash("y", 720, "time", 3, "easetype", "linear"));
        iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y - 14, "time", 3, "easetype", "linear", "onComplete", "vodone"));



    }
    IEnumerator vodone()
    {
        yield return new WaitForSeconds(0.5f);
        // The +14 undoes the drop, and the clone's own Start applies the 90-degree turn again.
        Instantiate(gameObject, new Vector3(transform.position.x, transform.position.y + 14, transform.position.z), Quaternion.identity);
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            pl = (ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
            pl.minuslife();
        }

    }

}
