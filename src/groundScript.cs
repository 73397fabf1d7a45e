using UnityEngine;

/// <summary>
/// Ground marker; EnmeyController holds an unused field of this type.
/// </summary>
public class groundScript : MonoBehaviour {
}
