/*
 * Draws a win message near the screen centre and a button that loads the scene named "level1" when
 * clicked.
 */
using UnityEngine;using System.Collections;using Boo.Lang.Runtime;[System.Serializable]
public class GameFinish : MonoBehaviour
{
	public virtual void OnGUI ()
	{
		GUI.Label(new Rect((Screen.width / 2 - 50), (Screen.height / 2), 200, 25), "You got the treasure!");
		if (GUI.Button(new Rect((Screen.width / 2 - 25), ((Screen.height / 2) + 20), 80, 25), "Play Again!"))
		{
			Application.LoadLevel("level1");
		}
	}
}
