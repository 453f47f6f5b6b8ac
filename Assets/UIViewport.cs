/*
 * Each LateUpdate projects the two corner transforms through the source camera into screen space
 * and turns them into a normalized viewport rect. It then writes the rect and a matching
 * orthographic size to this camera, but only when the values changed.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to cameras allows you to specify a custom viewport for them.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Falls back to the main camera when no source camera is assigned.
	/// </summary>
	void Start () { mCam = camera; if (sourceCamera == null) sourceCamera = Camera.main; }

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// On a 1000x500 screen, tl (100,400) and br (300,100) give x 0.1, y 0.2, width 0.2 and
			// height 0.6.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// The ortho size scales with the viewport height, so 1 times 0.6 gives 0.6.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
