using UnityEngine;

/// <summary>
/// On "headprefab": the boss music the level directors switch its AudioSource to.
/// </summary>
public class HeadScript : MonoBehaviour {
	public AudioClip bossmuisc;
}
