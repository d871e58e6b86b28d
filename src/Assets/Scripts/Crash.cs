/*
 * Plays a crash sound, then removes the on-screen HUD half a second later and spawns the crash
 * menu a second after that. Meanwhile hard impacts play sounds, the first water contact makes a
 * splash, and fundo covers the screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Crash : MonoBehaviour {
	public AudioClip[] Sounds;
	public Transform Splash;
	/// <summary>
	/// Set on the first water contact so the splash spawns only once.
	/// </summary>
	bool tibum;
	public Transform CrashMenuPref;
	public Texture2D fundo;
	
	public virtual void OnTriggerEnter (Collider other) {
		if(other.tag == "water" && !tibum){
			Instantiate(Splash, transform.position, Quaternion.identity);
			tibum = true;
			transform.tag = "JustLook";
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		if( collision.relativeVelocity.magnitude > 8){
			if(!audio.isPlaying){
				// Int Random.Range excludes the upper bound, so this picks Sounds 0 to 4; index 5
				// is played in Start.
				audio.clip = Sounds[Random.Range(0,5)];
				audio.Play();
			}
		}
		if(collision.transform.tag == "hide"){
			Destroy(gameObject, 2);
		}
	}
	
	public virtual void Start () {
		audio.clip = Sounds[5];
		audio.Play();
		StartCoroutine(Menus());
	}
	
	public virtual IEnumerator Menus () {
		GameObject removeObject = null;
		removeObject = GameObject.FindGameObjectWithTag("ScreenHUD");
		yield return new WaitForSeconds(0.5f);
		Destroy(removeObject);
		yield return new WaitForSeconds(1);
		Instantiate(CrashMenuPref);
	}
	
	public virtual void OnGUI () {
		GUI.DrawTexture (new Rect(0 , 0 , Screen.width, Screen.height), fundo);
	}
}
