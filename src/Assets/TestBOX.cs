/*
 * Each frame, casts six-unit rays left and right along the object's X axis and prints any hit
 * point on a collider tagged terrain.
 */
using UnityEngine;

[System.Serializable]
public class TestBOX : MonoBehaviour {
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		RaycastHit hit;
		
		if (Physics.Raycast (transform.position, -transform.right, out hit, 6 ) && hit.transform.tag == "terrain")
		{
			print (hit.point);
		}
		// Reuses hit, which this cast overwrites.
		if (Physics.Raycast (transform.position, transform.right, out hit, 6) && hit.transform.tag == "terrain")
		{
			print (hit.point);
		}
	}
	
	public virtual void Main () {}
}
