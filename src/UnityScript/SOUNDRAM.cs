/*
 * Assigns one of the first two Music clips at random; Random.Range excludes 2.
 */
using UnityEngine;

[System.Serializable]
public class SOUNDRAM : MonoBehaviour {

	public AudioClip[] Music;

	public virtual void  Start (){
		audio.clip = Music[Random.Range(0,2)];
	}
}
