using UnityEngine;

/// <summary>
/// This script automatically makes the camera ortho and sizes it to be pixel-perfect for tiling purposes.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Orthographic Camera")]
public class UIOrthoCamera : MonoBehaviour
{
	Camera mCam;
	Transform mTrans;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		mTrans = transform;
		// Set once at start; a later switch to perspective is not undone.
		mCam.orthographic = true;
	}

	void Update ()
	{
		// Half the viewport's pixel height times the vertical scale, so one unit is one pixel: a
		// full 1080-pixel screen at scale 1 gives 540.
		float orthoSize = (mCam.rect.yMax * Screen.height - mCam.rect.yMin * Screen.height) * 0.5f * mTrans.lossyScale.y;
	
		// Only written when changed, to avoid a camera update each frame.
		if (!Mathf.Approximately(mCam.orthographicSize, orthoSize))
		{
			mCam.orthographicSize = orthoSize;
		}
	}
}
