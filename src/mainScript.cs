using UnityEngine;

/// <summary>
/// On "Main Camera": holds the loading object the lost-life buttons use and keeps the camera on
/// "ThePlayer" at the offset the scene gave it, since the level directors go by its position.
/// </summary>
public class mainScript : MonoBehaviour {
	public GameObject ld;
	private Transform player;
	private Vector3 offset;

	void Start(){
		player = GameObject.Find("ThePlayer").transform;
		offset = transform.position - player.position;
	}

	void LateUpdate(){
		transform.position = new Vector3(player.position.x + offset.x, player.position.y + offset.y, transform.position.z);
	}
}
