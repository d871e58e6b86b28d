/*
 * Spins the object 20 degrees about its local z axis every frame.
 */
using UnityEngine;

[System.Serializable]
public class Propeler : MonoBehaviour {

	
	public virtual void  Update (){
		transform.Rotate(0, 0, 20);
	}
}
