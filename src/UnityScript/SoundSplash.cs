/*
 * Picks one of the first two clips in an at random and plays it at start.
 */
using UnityEngine;

[System.Serializable]
public class SoundSplash : MonoBehaviour {
	public AudioClip[] an;

	public virtual void  Start (){
		audio.clip = an[Random.Range(0,2)];	
		audio.Play();
	}
}
