/*
 * When K is pressed, renders the camera into a 4096x2232 offscreen texture, copies the pixels into
 * a Texture2D and saves them as a PNG under the data path. The same file is overwritten on every
 * press.
 */
using UnityEngine;using Boo.Lang.Runtime;using System.IO;[System.Serializable]
public class capture : MonoBehaviour
{
	public int resWidth;

	public int resHeight;

	public capture ()
	{
		resWidth = 4096;
		resHeight = 2232;
	}

	public virtual void Update ()
	{
		if (Input.GetKeyDown("k"))
		{
			RenderTexture renderTexture = default(RenderTexture);
			renderTexture = new RenderTexture(resWidth, resHeight, 24);
			camera.targetTexture = renderTexture;
			Texture2D screenShot = default(Texture2D);
			screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
			camera.Render();
			// ReadPixels copies from the active render texture, so that texture must be set as
			// active after rendering.
			RenderTexture.active = renderTexture;
			screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
			// Clearing the target sends the camera's output back to the screen.
			camera.targetTexture = null;
			RenderTexture.active = null;
			Destroy(renderTexture);
			byte[] bytes = default(byte[]);
			bytes = screenShot.EncodeToPNG();
			Destroy(screenShot);
			File.WriteAllBytes(RuntimeServices.op_Addition(Application.dataPath, "/screenshots/screen3.png"), bytes);
		}
	}
}
