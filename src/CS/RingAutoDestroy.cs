/*
 * Removes its own object one second after Main runs, for short-lived effects.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RingAutoDestroy : MonoBehaviour
{
    public RingAutoDestroy()
    {
    }

    public virtual void Main()
    {
        UnityEngine.Object.Destroy(this.gameObject, 1f);
    }
}
