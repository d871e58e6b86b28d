/*
 * Shows a name-entry screen. The saved player name is loaded into the field at start and filtered
 * to letters and digits on every frame. On Continue the name is saved to preferences, copied to
 * GameControl.userName, and the main menu scene is loaded.
 */
using UnityEngine;

[System.Serializable]
public class Name : MonoBehaviour {

	public Texture2D logo;
	public GUISkin skin;
	string stringToEdit = "Noname";
	public virtual void  Start (){
		if (PlayerPrefs.HasKey("PlayerName")) stringToEdit = PlayerPrefs.GetString("PlayerName");
	}
	public virtual void  OnGUI (){
        GUI.skin = skin;
        GUI.DrawTexture(new Rect(Screen.width/2 - 206.5f, 50,413, 112), logo);
                
		GUI.Label( new Rect(Screen.width/2 - 75, 200, 150, 40), "Enter your name:");
		
		stringToEdit = GUI.TextField( new Rect( Screen.width/2 - 50, 240, 100, 20 ), stringToEdit, 25);
		stringToEdit = System.Text.RegularExpressions.Regex.Replace(stringToEdit,"[^a-z^A-Z^0-9]",string.Empty);
		if (GUI.Button( new Rect(Screen.width/2 - 50, 280, 100, 40), "Continue" )){
			// An empty name after filtering falls back to the default before it is saved.
			if (stringToEdit == string.Empty) stringToEdit = "Noname";
			PlayerPrefs.SetString("PlayerName", stringToEdit);
			GameControl.userName = stringToEdit;
			Application.LoadLevel("MainMenu");
		}
		
	}
}
