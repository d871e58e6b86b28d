using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class XF : MonoBehaviour
{
    public Texture2D tex;
    private float sobe;
    private float Xc;

    public XF()
    {
        this.sobe = 50f;
        this.Xc = 1f;
    }

    public virtual void Main()
    {
    }

    public virtual void OnGUI()
    {
        if (!(this.sobe >= 100f))
        {
            this.sobe += 0.6f;
        }
        this.Xc -= 0.01f;
        float xc = this.Xc;
        Color color = GUI.color;
        color.a = xc;
        GUI.color = color;
        GUI.DrawTexture(new Rect(195f, 75f, 3.12f*this.sobe, 0.4f*this.sobe), this.tex);
        if (this.Xc <= 0.05f)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
