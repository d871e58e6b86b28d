/*
 * On hitting an object named "Terrain", unparents itself where it stands and makes the follow
 * camera track it instead.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class wingCollider : MonoBehaviour
{
    public SmoothFollow CameraEffect;

    public wingCollider()
    {
    }

    public virtual void Main()
    {
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.transform.name == "Terrain")
        {
            // Unparenting keeps the world position, so the piece stays at the impact point.
            this.transform.parent = null;
            this.CameraEffect.target = this.transform;
        }
    }
}
