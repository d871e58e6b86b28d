/*
 * Scrolls the material's main and bump textures vertically over time so the surface appears to
 * flow.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WaterFall : MonoBehaviour
{
    public float scrollSpeed;

    public WaterFall()
    {
        this.scrollSpeed = 0.5f;
    }

    public virtual void Main()
    {
    }

    public virtual void Update()
    {
        // Offset comes from total elapsed time, so speed is independent of frame rate; both maps
        // get the same offset and stay aligned.
        float offset = Time.time*this.scrollSpeed;
        this.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, offset));
        this.renderer.material.SetTextureOffset("_BumpMap", new Vector2(0f, offset));
    }
}
