using UnityEngine;

/// <summary>
/// Attaching this script to a camera and specifying a source camera will make the camera
/// render into the screen rectangle spanned by the top left and bottom right transforms,
/// as seen by the source camera. The orthographic size follows the rectangle's height.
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
    /// Falls back to the main camera when none is assigned, because LateUpdate uses sourceCamera
    /// without a null check.
    /// </summary>
    void Start () 
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate () 
    {
        if (topLeft != null && bottomRight != null)
        {
			// Only the top-left marker's active state decides whether this camera renders.
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 min = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 max = sourceCamera.WorldToScreenPoint(bottomRight.position);
	            
				Rect rect = new Rect();
				rect.xMin = min.x / Screen.width;
				rect.xMax = max.x / Screen.width;
				// Screen y grows upward, so the top-left marker gives yMax. On a 1000x500 screen,
				// markers at (100,400) and (300,100) give x 0.1 to 0.3 and y 0.2 to 0.8.
				rect.yMin = max.y / Screen.height;
				rect.yMax = min.y / Screen.height;

				float size = fullSize * rect.height;

				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;

				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
        }
    }
}
