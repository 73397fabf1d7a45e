using UnityEngine;

/// <summary>
/// Rising or falling platform: moves at an even pace to height y over time seconds and then goes
/// away if isdes. While isattack it hurts the player who touches it.
/// </summary>
public class upandownGroundScript : MonoBehaviour {
	public float y;
	public float time;
	public bool isdes;
	public bool isattack;
	private ThirdPersonControllers pl;

	void Start(){
		iTween.MoveTo(gameObject, iTween.Hash("y", y, "time", time, "easetype", "linear", "onComplete", "vodone"));
	}

	void vodone(){
		if(isdes){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider other){
		if(isattack && other.gameObject.tag == "Player" && GlobalVar.isable){
			pl = (ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			pl.minuslife();
		}
	}
}
