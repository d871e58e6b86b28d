/*
 * Shows a five-option menu after a crash. OnGUI picks the hovered option from the mouse height,
 * draws that option's frame of the menu image and plays a hover sound when it changes. Update
 * turns a left click on options 2 to 5 into a scene load.
 */
using UnityEngine;

[System.Serializable]
public class CrashMenu : MonoBehaviour {
	public Texture2D Menu;
	GameControl gameControl;
	/// <summary>
	/// 0 means no option hovered; OP2 keeps the previous value to detect changes.
	/// </summary>
	int OP;
	int OP2;
	public AudioClip somHover;
	public AudioClip somClick;
	
	public virtual void Start () {
		gameControl = (GameControl) GameObject.FindGameObjectWithTag("pointsControl").GetComponent("GameControl");
		OP = 0;
	}
	
	public virtual void Update () {
		if(Input.GetMouseButtonDown(0) && OP == 2){
			// CameraControl.Start reads and clears this flag to call StartGame at once.
			gameControl.restarted = true;
			audio.PlayOneShot(somClick);
			Application.LoadLevel("Game");
		}
		if(Input.GetMouseButtonDown(0) && OP == 3){
			audio.PlayOneShot(somClick);
			Application.LoadLevel("Game");
		}
		if(Input.GetMouseButtonDown(0) && OP == 4){
			audio.PlayOneShot(somClick);
			Application.LoadLevel("Selection");
		}
		if(Input.GetMouseButtonDown(0) && OP == 5){
			audio.PlayOneShot(somClick);
			Application.LoadLevel("MainMenu");
		}
	}
	
	public virtual void OnGUI () {
		int a = ((Screen.height / 2)-70);
		Rect CrashMenu = new Rect(106, a, 218, 192);
		Rect CrashMenuControl = new Rect(106, a-50, 218, 192);
		GUI.BeginGroup (CrashMenu);
		// Six 219-wide frames sit side by side; for example OP 3 shifts by -657.
		GUI.DrawTexture (new Rect(-219*OP , 0 , 1314, 192), Menu);
		GUI.EndGroup();
		if(OP2 != OP){
			audio.PlayOneShot(somHover);
			OP2 = OP;
		}
		if(CrashMenuControl.Contains(Input.mousePosition)){
			// Mouse y counts up from the screen bottom. A y lying exactly on a band edge keeps OP
			// unchanged.
			Vector2 locationInGroup = Input.mousePosition - (Vector3) new Vector2(CrashMenuControl.x, CrashMenuControl.y);
			if(locationInGroup.y < 33 && locationInGroup.y > 0){
				OP=5;
			}
			if(locationInGroup.y < 72 && locationInGroup.y > 33){
				OP=4;
			}
			if(locationInGroup.y < 107 && locationInGroup.y > 72){
				OP=3;
			}
			if(locationInGroup.y < 146 && locationInGroup.y > 107){
				OP=2;
			}
			if(locationInGroup.y < 187 && locationInGroup.y > 146){
				OP=1;
			}
		}
		else OP=0;
	}
}
