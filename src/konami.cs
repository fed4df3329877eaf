/*
 * Matches keyboard events caught in OnGUI against a fixed ten-key sequence. A full match sets
 * inKonami, and Update then plays the animation every frame until biter is called.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class konami : MonoBehaviour
{
    private string[] konamiCode;

    private int currentPos;

    private bool inKonami;

    private bool bitsin;

    public konami ()
    {
        this.konamiCode = new string[]{"UpArrow", "UpArrow", "DownArrow", "DownArrow", "LeftArrow", "RightArrow", "LeftArrow", "RightArrow", "B", "A"};
    }

    public virtual void OnGUI ()
    {
        Event current = Event.current;
        // Only real key presses are passed on. Input stops once the sequence has been completed.
        if (current.isKey && Input.anyKeyDown && !this.inKonami && !RuntimeServices.EqualityOperator(current.keyCode.ToString(), "None")) {
            this.konamiFunction(current.keyCode);
        }
    }

    public virtual void Update ()
    {
        if (!this.bitsin && this.inKonami) {
            this.animation.Play("gang(2)");
        }
    }

    public virtual void konamiFunction (object incomingKey)
    {
        string key = incomingKey.ToString();
        if (RuntimeServices.EqualityOperator(key, RuntimeServices.GetSlice(this.konamiCode, this.currentPos))) {
            ++this.currentPos;
            // After the tenth key matches, currentPos is 10, so 10 + 1 > 10 completes the
            // sequence.
            if (this.currentPos + 1 > Extensions.get_length(this.konamiCode)) {
                this.inKonami = true;
                this.currentPos = 0;
            }
        }
        else {
            // Any wrong key restarts matching from the first entry.
            this.currentPos = 0;
        }
    }

    public virtual void biter ()
    {
        // Stops Update's replay. inKonami stays true, so OnGUI still ignores keys.
        this.bitsin = true;
    }

    public virtual void Main ()
    {
    }
}
