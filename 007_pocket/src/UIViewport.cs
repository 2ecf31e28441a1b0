using UnityEngine;

/// <summary>
/// NGUI Panels can use a partial screen area to display their content via a Viewport.
/// Add this script to your camera to automatically adjust its rect based on the target.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
    public float fullSize = 1.0f;

	Camera mCam;
    
	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}
    
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so x comes from topLeft and y from bottomRight. On a 1000x800
			// screen with p0=(100,600) and p1=(500,200), the rect is (0.1, 0.25, 0.4, 0.5).
			Rect rect = new Rect(p0.x / Screen.width, p1.y / Screen.height,
				(p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);

            // The orthographic size scales with the fraction of screen height the viewport covers.
            float so = fullSize * rect.height;

            // Values are only assigned when they change.
            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != so) mCam.orthographicSize = so;
		}
	}
}
