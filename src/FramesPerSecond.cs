/*
 * Shows a frame rate averaged over each interval in an attached GUIText. Each frame Update counts
 * down the remaining time and adds that frame's rate to a running sum. When the interval expires,
 * it writes the average, then resets the sum, the count and the timer.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class FramesPerSecond : MonoBehaviour
{
    public float updateInterval;

    private float accum;

    private int frames;

    private float timeleft;

    public FramesPerSecond ()
    {
        this.updateInterval = 0.5f;
    }

    public virtual void Start ()
    {
        // Without a GUIText there is nowhere to draw, so the component turns itself off.
        if (!this.guiText) {
            MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
            this.enabled = false;
            return;
        }
        this.timeleft = this.updateInterval;
    }

    public virtual void Update ()
    {
        this.timeleft -= Time.deltaTime;
        // With deltaTime 0.02 and timeScale 1, each frame adds 50, so 25 such frames average to
        // 50.
        this.accum += Time.timeScale / Time.deltaTime;
        ++this.frames;
        if (!(this.timeleft > 0f)) {
            this.guiText.text = RuntimeServices.op_Addition("fps. ", (this.accum / this.frames).ToString("f2"));
            this.guiText.material.color = Color.black;
            this.timeleft = this.updateInterval;
            this.accum = 0f;
            this.frames = 0;
        }
    }

    public virtual void Main ()
    {
    }
}
