/*
 * Holds a trophy Transform reference set in the Inspector; Start does nothing.
 */
using UnityEngine;
using System;


[Serializable]
public class TrophyHolder : MonoBehaviour
{
    public Transform trophy;
    
    public virtual void Start()
    {
    }
}
