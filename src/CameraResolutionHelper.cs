/*
 * Letterboxes or pillarboxes every camera to the dstW by dstH aspect ratio, recomputing a centred
 * pixel rectangle when the screen size changes. Awake runs the first pass, keeps the component
 * across scene loads and sets 30 frames per second. Update repeats the pass every frame, so
 * cameras created later also get the rectangle. A camera whose object is named ResCamera is never
 * changed.
 */
using UnityEngine;
using System;
public class CameraResolutionHelper : MonoBehaviour {

	/// <summary>
	/// Last screen size handled; both start at 0, so the first call always computes a rectangle.
	/// </summary>
	private int mWidth;
	private int mHeight;
	private Rect pixelRect;

	/// <summary>
	/// 设备分辨率宽
	/// </summary>
	public int dstW = 568;
	/// <summary>
	/// 设备分辨率高
	/// </summary>
	public int dstH = 320;

	void Awake () {
		ResetCameraViewport();
		GameObject.DontDestroyOnLoad(this);
       
        Application.targetFrameRate = 30;
    }
	
	void Update () {
		ResetCameraViewport();
	}

	private void ResetCameraViewport()
	{
		var w = Screen.width;
		var h = Screen.height;
        if (w != mWidth || h != mHeight) {
            var dSH = (float)h / dstH;
            var dSW = (float)w / dstW;
            int height = h;
            int width = w;
            int top = 0;
            int left = 0;
            // Example: on a 1136x960 screen, dSH=3 and dSW=2, so height=640, top=160 and the rect
            // is (0,160,1136,640). Equal ratios keep the full screen.
            if (dSH > dSW) {
                height = (int)(dSW * dstH);
                top = (h - height) / 2;
            } else if (dSH < dSW) {
                width = (int)(dSH * dstW);
                left = (w - width) / 2;
            }
            // Width and height come from subtracting both margins, so an odd leftover pixel goes
            // to the viewport.
            pixelRect = new Rect(left, top, w - 2 * left, h - 2 * top);
            mWidth = w;
            mHeight = h;
        }

        Camera[] cameras = Camera.allCameras;
        foreach (var actor in cameras) {
            bool isDirty = false;
            // Comparing with a small tolerance avoids reassigning the rect every frame over float
            // rounding.
            if (Math.Abs(pixelRect.xMin - actor.pixelRect.xMin) > 0.0001f) isDirty = true;
            if (!isDirty) {
                if (Math.Abs(pixelRect.xMax - actor.pixelRect.xMax) > 0.0001f) isDirty = true;
            }
            if (!isDirty) {
                if (Math.Abs(pixelRect.width - actor.pixelRect.width) > 0.0001f) isDirty = true;
            }
            if (!isDirty) {
                if (Math.Abs(pixelRect.height - actor.pixelRect.height) > 0.0001f) isDirty = true;
            }
            if (isDirty)
            {
                if (actor.gameObject.name != "ResCamera")
                {
                    actor.pixelRect = pixelRect;
                }
            }
        }
	}
}
