// A small replacement for iTween, which no registry serves: FadeTo alone, a linear fade of the
// alpha of the object's GUITexture over game time, run by the engine stand-in's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float from;
	float to;
	float time;
	float elapsed;

	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween tween = (iTween)target.AddComponent(typeof(iTween));
		tween.from = ((GUITexture)target.GetComponent(typeof(GUITexture))).color.a;
		tween.to = Convert.ToSingle(args["alpha"]);
		tween.time = Convert.ToSingle(args["time"]);
	}

	public virtual void Update()
	{
		elapsed += Time.deltaTime;
		GUITexture texture = (GUITexture)GetComponent(typeof(GUITexture));
		Color color = texture.color;
		// A time of 0 gives an infinite ratio, which Lerp clamps: the fade ends on its first frame.
		color.a = Mathf.Lerp(from, to, elapsed / time);
		texture.color = color;
		if (elapsed >= time)
		{
			Destroy(this);
		}
	}
}
