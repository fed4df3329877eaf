/*
 * On start, uses iTween to fade the object's alpha to zero over three seconds.
 */
using UnityEngine;using System.Collections;using Boo.Lang.Runtime;[System.Serializable]
public class fadingin : MonoBehaviour
{
	public virtual void Start ()
	{
		Hashtable args = default(Hashtable);
		args = new Boo.Lang.Hash();
		args.Add("alpha", 0);
		args.Add("time", 3);
		iTween.FadeTo(gameObject, args);
	}
}
