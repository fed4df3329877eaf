/*
 * On start, iTween fades this object to fully transparent with a time of zero.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class menu_information : MonoBehaviour
{
    public menu_information ()
    {
    }

    public virtual void Start ()
    {
        Hash hash = new Hash();
        hash.Add("alpha", 0);
        hash.Add("time", 0);
        iTween.FadeTo(this.gameObject, hash);
    }

    public virtual void Main ()
    {
    }
}
