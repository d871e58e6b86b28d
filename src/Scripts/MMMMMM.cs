using UnityEngine;
using System;


[Serializable]
public class MMMMMM : MonoBehaviour
{
    public Transform trophy;
    
    public virtual void Start()
    {
    }
}
