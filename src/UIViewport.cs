using UnityEngine;

/// <summary>
/// This script adjusts the camera's rect so that it's always pixel-perfect,
/// and if the specified transforms are in use, will adjust the camera's
/// field of view as well as its rectangle in order to make sure that the
/// 2D content is aligned with the specified transforms.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// Unless both markers are set, the camera is left as it is.
		if (topLeft != null && bottomRight != null)
		{
			// Calculate the distances between the sides of the screen and the specified 2D points
			Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Normalized viewport rect between the markers: screen points (100,500) and (400,200)
			// on a 1000x1000 screen give x 0.1, y 0.2, width 0.3, height 0.3.
			Rect rect = new Rect(p0.x / Screen.width, p1.y / Screen.height,
				(p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);

			// Orthographic size follows the rect's height, so content keeps its full-screen scale:
			// fullSize 1 and height 0.3 give 0.3.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
