/*
 * Spins the object two degrees per frame about its local Y axis.
 */
using UnityEngine;

[System.Serializable]
public class TrophyRotate : MonoBehaviour {
	
	public virtual void Update () {
		transform.Rotate(0,2,0);
	}
	
	public virtual void Main () {}
}
