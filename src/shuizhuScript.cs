using UnityEngine;

/// <summary>
/// Water spout driven by kaiguanScript: dopeng makes it rise by height and fall back; ispeng stays
/// true until it is down again.
/// </summary>
public class shuizhuScript : MonoBehaviour {
	public bool ispeng;
	public float height = 3f;

	public void dopeng(){
		ispeng = true;
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y + height, "time", 1, "easetype", "easeInOutQuad", "onComplete", "pengdown"));
	}

	void pengdown(){
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y - height, "time", 1, "easetype", "easeInOutQuad", "onComplete", "pengdone"));
	}

	void pengdone(){
		ispeng = false;
	}
}
