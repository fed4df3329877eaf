/*
 * Follows Hero with the camera. Each frame it sets the camera's x to the hero's x, then eases the
 * height and depth toward targets chosen by the camera's current x range and by whether
 * depremSonrasi is active. The static flag devam controls whether any following happens at all.
 * Because it is static, its value is shared by every instance.
 */
using UnityEngine;using System.Collections;using Boo.Lang.Runtime;[System.Serializable]
public class PlatformCamera : MonoBehaviour
{
	public Transform Hero;

	public Texture2D splash1;

	public Texture2D splash2;

	public Texture2D splash3;

	public Texture2D splash4;

	public Texture2D splash5;

	public GameObject depremSonrasi;

	public GameObject playIntro;

	public GUIStyle metin;

	public Transform target;

	public int smooth = 3;

	[System.NonSerialized]
	public static bool devam = default(bool);

	public bool bittiAgony;

	[System.NonSerialized]
	public static bool devam2 = true;

	public virtual void Start ()
	{
		// Switches to full screen at the display's current native resolution.
		Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		if (!devam)
		{
			// The intro object is shown only while devam is still false.
			playIntro.active = true;
		}
	}

	public virtual void Update ()
	{
		// devam starts false, so the camera stays still until something sets it to true or clears
		// bittiAgony.
		if (!devam || bittiAgony)
		{
			return;
		}
		if (transform.position.x >= 1311)
		{
			Vector3 position = default(Vector3);
			position = transform.position;
			position.x = Hero.position.x;
			transform.position = position;
			// The Lerp factor is Time.deltaTime * smooth. At 60 fps with smooth 3, the camera
			// covers about 5% of the remaining distance each frame.
			transform.position = Vector3.Lerp(transform.position, new Vector3(Hero.position.x, (Hero.position.y + 1), 17.6f), (Time.deltaTime * smooth));
		}
		else if (transform.position.x < 1048 || (transform.position.x >= 1240 && transform.position.x <= 1254))
		{
			Vector3 position = default(Vector3);
			position = transform.position;
			position.x = Hero.position.x;
			transform.position = position;
			transform.position = Vector3.Lerp(transform.position, new Vector3(Hero.position.x, (Hero.position.y + 1), 17.6f), (Time.deltaTime * smooth));
		}
		else if (transform.position.x >= 1097 && transform.position.x <= 1112 && !depremSonrasi.active)
		{
			Vector3 position = default(Vector3);
			position = transform.position;
			position.x = Hero.position.x;
			transform.position = position;
			// While depremSonrasi is inactive in this range, the camera pulls back to depth 21
			// instead of 19.
			transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, (Hero.position.y + 2), 21), (Time.deltaTime * smooth));
		}
		else
		{
			Vector3 position = default(Vector3);
			position = transform.position;
			position.x = Hero.position.x;
			transform.position = position;
			transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, (Hero.position.y + 2), 19), (Time.deltaTime * smooth));
		}
	}

	public virtual void OnGUI ()
	{
	}
}
