/*
 * Plays a timed intro of GUI textures as one Start coroutine, fading each in or out in a fixed
 * order with waits between, and playing this object's audio and enabling muzik_baslasin partway.
 * Each fade is awaited, so fades never overlap. It ends by setting PlatformCamera.devam and hiding
 * the textures.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class GUItest  : MonoBehaviour{
	
	public PlatformCamera target2;
	public GameObject  muzik_baslasin;
	public GUITexture guiObject1;
	public GUITexture guiObject2;
	public GUITexture guiObject3;
	public GUITexture guiObject4;
	public GUITexture guiObject5;
	public GUITexture guiObject6;
	public float fadeTime = 1f; 
	
	
	
	public virtual IEnumerator Start () {
		target2 = ((PlatformCamera)(GetComponent(typeof(PlatformCamera))));
		// A timer of 0 makes the step infinite, so guiObject1 jumps to its final alpha on the
		// first frame.
		yield return StartCoroutine(FadeGUITexture(guiObject1, 0, Fade.In));
		guiObject2.active = true;
		yield return StartCoroutine(FadeGUITexture(guiObject2, fadeTime, Fade.In));
		yield return (new WaitForSeconds(3));
		yield return StartCoroutine(FadeGUITexture(guiObject2, fadeTime, Fade.Out));
		yield return StartCoroutine(FadeGUITexture(guiObject1, fadeTime, Fade.Out));
		yield return (new WaitForSeconds(1));
		guiObject3.active = true;
		yield return StartCoroutine(FadeGUITexture(guiObject3, fadeTime, Fade.In));
		guiObject2.active = false;
		guiObject4.active = true;
		yield return StartCoroutine(FadeGUITexture(guiObject4, fadeTime, Fade.In));
		yield return (new WaitForSeconds(3));
		yield return StartCoroutine(FadeGUITexture(guiObject4, fadeTime, Fade.Out));
		guiObject4.active = false;
		audio.Play();
		yield return (new WaitForSeconds(8));
		guiObject5.active = true;
		muzik_baslasin.active = true;
		yield return StartCoroutine(FadeGUITexture(guiObject5, fadeTime, Fade.In));
		yield return StartCoroutine(FadeGUITexture(guiObject3, fadeTime, Fade.Out));
		yield return (new WaitForSeconds(2));
		// The flag is static, so it is set on the PlatformCamera class rather than through
		// target2.
		PlatformCamera.devam = true;
		guiObject3.active = false;
		
		yield return (new WaitForSeconds(4));
		
		yield return StartCoroutine(FadeGUITexture(guiObject5, fadeTime, Fade.Out));
		guiObject5.active = false;
		guiObject1.active = false;
}
	
	
	/// <summary>
	/// Adds deltaTime/timer to i each frame until i reaches 1; with fadeTime 1 at 60 frames per
	/// second that takes about 60 frames.
	/// </summary>
	public virtual IEnumerator FadeGUITexture (GUITexture guiObject, float timer, Fade fadeType ) {
		float start = ((fadeType != Fade.In) ? 1f : 0f);
		float end = ((fadeType != Fade.In) ? 0f : 1f);
		float i = 0;
		float step = 1f / timer;
		while (i < 1f) {
			i += step * Time.deltaTime;
			Color color = guiObject.color;
			// Alpha is halved, so a fade in ends at 0.5, not 1.
			color.a = Mathf.Lerp(start, end, i) * 0.5f;
			guiObject.color = color;
			yield return null;
		}
	}
	
	public virtual void Main () {
	}
}
