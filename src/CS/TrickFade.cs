/*
 * Draws a texture that grows and fades out on the GUI, then destroys its own object once it is
 * nearly invisible.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TrickFade : MonoBehaviour
{
    public Texture2D tex;
    private float sobe;
    private float alpha;

    public TrickFade()
    {
        this.sobe = 50f;
        this.alpha = 1f;
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// OnGUI can run several times a frame, so growth and fading are counted per call. Size scales
    /// as 3.12 by 0.4 of sobe: 156 by 20 at start, and about 313 by 40 once sobe stops at 100.4.
    /// </summary>
    public virtual void OnGUI()
    {
        if (!(this.sobe >= 100f))
        {
            this.sobe += 0.6f;
        }
        this.alpha -= 0.01f;
        Color color = GUI.color;
        color.a = this.alpha;
        GUI.color = color;
        GUI.DrawTexture(new Rect(195f, 75f, 3.12f*this.sobe, 0.4f*this.sobe), this.tex);
        // Alpha reaches this level after about 95 calls.
        if (this.alpha <= 0.05f)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
