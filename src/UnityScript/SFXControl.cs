/*
 * Mutes this object's audio at start when GameControl.Sfx is set.
 */
using UnityEngine;

[System.Serializable]
public class SFXControl : MonoBehaviour {

	public virtual void  Start (){
		audio.mute= GameControl.Sfx;
	}
}
