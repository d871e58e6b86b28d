/*
 * A component with no fields or methods; attaching it adds no behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class InGameNet : MonoBehaviour
{
}
