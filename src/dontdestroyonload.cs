/*
 * Marks its game object in Awake so it survives scene loads.
 */
using UnityEngine;using System.Collections;using Boo.Lang.Runtime;[System.Serializable]
public class dontdestroyonload : MonoBehaviour
{
	public virtual void Awake ()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
}
