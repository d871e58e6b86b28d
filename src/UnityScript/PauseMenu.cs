/*
 * Pause overlay. Start freezes time and mutes the player's audio. OnGUI tracks which of five menu
 * bands the mouse is over, and Update acts on a click there: resume, restart, reload, go to
 * selection or go to the main menu. Fire1 or Escape closes the menu and restores time and sound.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour {

	public Texture2D Menu;
	GameControl gameControl;
	public Texture2D fundo;
	/// <summary>
	/// Hovered option, 0 for none and 1–5 for the bands; OP2 keeps the previous value so the hover
	/// sound plays once per change.
	/// </summary>
	int OP;
	int OP2;
	public AudioClip somHover;
	public AudioClip somClick;
	public AudioSource getPlayer;
	
	public virtual void  Start (){
		gameControl = (GameControl)GameObject.FindGameObjectWithTag("pointsControl").GetComponent("GameControl");
		OP = 0;	
		
		getPlayer = (AudioSource)GameObject.FindGameObjectWithTag("Player").GetComponent("AudioSource");
		getPlayer.mute = true;
		Time.timeScale = 0;
	}
	public virtual void  Update (){
		if (Input.GetMouseButtonDown(0) && OP==1) 
		{
			Time.timeScale = 1;
			getPlayer.mute = false;
			audio.PlayOneShot(somClick);
			Destroy(gameObject, 0.2f);
		}
		if (Input.GetMouseButtonDown(0) && OP==2) 
		{
			Time.timeScale = 1;
			gameControl.restarted = true;
			audio.PlayOneShot(somClick);
			Application.LoadLevel("Game");
		}
		if (Input.GetMouseButtonDown(0)&& OP==3) 
		{
			Time.timeScale = 1;
			audio.PlayOneShot(somClick);
			Application.LoadLevel("Game");
		}
		if (Input.GetMouseButtonDown(0)&& OP==4) 
		{
			Time.timeScale = 1;
			audio.PlayOneShot(somClick);
			Application.LoadLevel("Selection");
		}
		if (Input.GetMouseButtonDown(0)&& OP==5) 
		{
			Time.timeScale = 1;
			audio.PlayOneShot(somClick);
			Application.LoadLevel("MainMenu");
		}
		if (Input.GetButtonDown("Fire1") || Input.GetKeyDown("escape"))
		{
		Time.timeScale = 1;
		getPlayer.mute = false;
		Destroy(gameObject);
		}
	}
	public virtual void  OnGUI (){
		int altura = Screen.height/2 -70;
		Rect areasRect = new Rect(106,altura,218,192);
		Rect areasRect2 = new Rect(106,(altura-50),218,192);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fundo);
		GUI.BeginGroup (areasRect);
			// The menu texture is drawn 6*219 wide and shifted left by 219*OP, so the 218-wide
			// group shows one frame; OP 2 draws from x -438.
			GUI.DrawTexture (new Rect(0-219*OP, 0, 6*219, 192), Menu);
		GUI.EndGroup ();
		if (OP2 != OP)
		{
			audio.PlayOneShot(somHover);
			OP2 = OP;
		}
		if (areasRect2.Contains(Input.mousePosition))
		{
	        // The mouse y is measured from the rectangle's y. A relative y of 50 lies between 33
	        // and 72 and selects OP 4. A value exactly on a boundary, such as 33, matches no band
	        // and keeps the previous OP.
	        Vector2 mouse = Input.mousePosition - (Vector3)new Vector2(areasRect2.x, areasRect2.y);
			if (mouse.y < 33 && mouse.y > 0) OP = 5;
			if (mouse.y < 72 && mouse.y > 33) OP = 4;
			if (mouse.y < 107 && mouse.y > 72) OP = 3;
			if (mouse.y < 146 && mouse.y > 107) OP = 2;
			if (mouse.y < 187 && mouse.y > 146) OP = 1;
		}
		else OP = 0;
    }
}
