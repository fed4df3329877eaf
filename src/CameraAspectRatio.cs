/*
 * Fits the camera's viewport to a target aspect ratio, 16:9 by default, on every frame, so the
 * picture keeps its shape on any screen. It letterboxes by shrinking the height and centring it
 * vertically, or pillarboxes by shrinking the width and centring it horizontally.
 */
using UnityEngine;using System.Collections;using Boo.Lang.Runtime;[System.Serializable]
[RequireComponent(typeof(Camera))]
public class CameraAspectRatio : MonoBehaviour
{
	public float targetAspectWidth;

	public float targetAspectHeight;

	public CameraAspectRatio ()
	{
		targetAspectWidth = 16f;
		targetAspectHeight = 9f;
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		float screenWidth = default(float);
		float screenHeight = default(float);
		float scaledHeight = default(float);
		float rectWidth = default(float);
		float rectHeight = default(float);
		float rectX = default(float);
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		// This is the height that the full screen width would need at the target ratio. For
		// example, 1920 wide at 16:9 needs 1080.
		scaledHeight = (screenWidth * (targetAspectHeight / targetAspectWidth));
		rectWidth = 1f;
		rectHeight = 1f;
		rectX = 0;
		float rectY = default(float);
		float offset = default(float);
		rectY = 0;
		offset = 0;
		rectHeight = (scaledHeight / screenHeight);
		// A ratio of 1 or less means the screen is taller than the target. On a 1920x1200 screen,
		// 1080/1200 gives 0.9, so there are 0.05 bars above and below.
		if (rectHeight <= 1f)
		{
			offset = ((1f - rectHeight) / 2f);
			rectY = offset;
		}
		else
		{
			float scaledWidth = default(float);
			// Wider screens are fitted by height instead. On 2560x1080, the width becomes
			// 1920/2560 = 0.75, with 0.125 side bars.
			scaledWidth = (screenHeight * (targetAspectWidth / targetAspectHeight));
			rectWidth = (scaledWidth / screenWidth);
			rectHeight = 1f;
			offset = ((1f - rectWidth) / 2f);
			rectX = offset;
		}
		Rect rect = default(Rect);
		rect = new Rect();
		rect.x = rectX;
		rect.y = rectY;
		rect.width = rectWidth;
		rect.height = rectHeight;
		camera.rect = rect;
	}
}
