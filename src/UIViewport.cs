using UnityEngine;

/// <summary>
/// Changes the attached camera's rect to match this object's bounds.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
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
		// Only adjust camera's rect if both corners are set
		if (topLeft != null && bottomRight != null)
		{
			// Convert the corners into a normalized viewport rectangle
			Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points have their origin at the bottom left, so the bottom-right corner gives
			// the rect's y and the top-left corner's larger y gives its height.
			Rect rect = new Rect(
				p0.x / Screen.width,
				p1.y / Screen.height,
				(p1.x - p0.x) / Screen.width,
				(p0.y - p1.y) / Screen.height
			);

			// Orthographic size scales with the share of screen height covered, e.g. fullSize 1
			// and rect height 0.5 give 0.5.
			float size = fullSize * rect.height;

			// Only change camera values if they differ
			if (rect != mCam.rect)
			{
				mCam.rect = rect;
			}
			if (mCam.orthographicSize != size)
			{
				mCam.orthographicSize = size;
			}
		}
	}
}
