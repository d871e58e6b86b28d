/*
 * Runs the character selection screen. The player tints shared materials from a palette, picks the
 * male or female model, and then loads Game or MainMenu. Picking a model moves the models
 * transform to one of two heights held in selections, and the static modelSelected records the
 * choice. The scene also switches the shared music to its own clip unless the intro is playing.
 */
using UnityEngine;

[System.Serializable]
public class Selections : MonoBehaviour {

 	/// <summary>
 	/// x is the height that shows the first model, and y the height that shows the second.
 	/// </summary>
 	public Vector2 selections;
	public Transform models;
	public Texture2D logo;
	public Transform[] modelsToSelect;
	[System.NonSerialized]
	public static Transform modelSelected;
	public Material faixas;
	public Material faixasM;
	public Material blusa;
	public Material blusaM;
	public Material visor;
	public Material Para1;
	public Material Para2;
	public Material Mochila;
	public Material MochilaM;
	public Texture2D fundo;
	public GUISkin style;
	/// <summary>
	/// Time before which another horizontal-axis switch is ignored; each switch sets it half a
	/// second ahead.
	/// </summary>
	float buffer;
	public Color[] colors;
	public Texture2D colorBT;
	string lastAction = string.Empty;
	AudioSource Music;
	public AudioClip musicClip;
	public AudioClip somHover;
	public AudioClip somClick;
	public virtual void Start (){
		// The music source lives on the pointsControl object; without that object, level 0 is
		// loaded instead.
		if (!GameObject.FindGameObjectWithTag("pointsControl")) Application.LoadLevel(0);
		else
		{
			modelSelected = modelsToSelect[0];
			SetColors();
			Music = (AudioSource)GameObject.FindGameObjectWithTag("pointsControl").GetComponent("AudioSource");
			if (Music.clip.name != "intro")
			{	
				Music.Stop();
				Music.volume = 1;
				Music.clip = musicClip;
				Music.Play ();
		   	}
		}
	}
   
   /// <summary>
   /// Fills the first twelve palette slots, so colors needs at least twelve entries; the swatch
   /// rows use only indices 0 to 10.
   /// </summary>
   public virtual void SetColors (){
	   colors[0] = new Color(0.649f,0.000f,0.000f,1);
	   colors[1] = new Color(0.672f,0.240f,0.000f,1);
	   colors[2] = new Color(1.000f,0.818f,0.000f,1);
	   colors[3] = new Color(0.084f,0.537f,0.100f,1);
	   colors[4] = new Color(0.084f,0.537f,0.480f,1);
	   colors[5] = new Color(0.084f,0.328f,0.537f,1);
	   colors[6] = new Color(0.305f,0.183f,0.500f,1);
	   colors[7] = new Color(0.970f,0.384f,0.864f,1);
	   colors[8] = new Color(0.471f,0.463f,0.471f,1);
	   colors[9] = new Color(0.187f,0.187f,0.187f,1);
	   colors[10] = new Color(1,1,1,1);
	   colors[11] = new Color(0.269f,0.161f,0.076f,1);
	}
	public virtual void OnGUI (){
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fundo);
		GUI.DrawTexture(new Rect(Screen.width - 430,10,413,112), logo);
		GUI.skin = style;
		
		int i = 0;
		GUI.Label(new Rect(15,130,200,40), "Color1");
		for (i=0; i<11; i++){
			GUI.color = colors[i];
			// Each swatch is 25 pixels wide and placed at 20-pixel steps, so neighbours overlap by
			// 5; swatch 3 starts at x 75.
			if (GUI.Button(new Rect(15+20*i,160,25,25), colorBT, GUIStyle.none))
			{
				blusa.color = colors[i];
				blusaM.color = colors[i];
				Para1.color = colors[i];
			}
		}
		i=0;
		GUI.Label(new Rect(15,200,200,40), "Color2");
		for (i=0; i<11; i++){
			GUI.color = colors[i];
			if (GUI.Button(new Rect(15+20*i,230,25,25), colorBT, GUIStyle.none))
			{
				faixas.color = colors[i];
				faixasM.color = colors[i];
				Para2.color = colors[i];
			}
		}
		i=0;
		GUI.Label(new Rect(15,270,200,40), "Color3");
		for (i=0; i<11; i++){
			GUI.color = colors[i];
			if (GUI.Button(new Rect(15+20*i,300,25,25), colorBT, GUIStyle.none))
			{
				visor.color = colors[i];
			}
		}
		
		// Each button carries the tooltip "1", so GUI.tooltip is non-empty while a button is
		// hovered, which drives the hover sound below.
		if (GUI.Button(new Rect(15,80,90,30), new GUIContent("Male","1")))
		{
			Vector3 v3 = models.position;
			v3.y = selections.x;
			models.position = v3;
			modelSelected = modelsToSelect[0];
			audio.PlayOneShot(somClick);
		}
		if (GUI.Button(new Rect(140,80,130,30),new GUIContent("Female","1")))
		{
			Vector3 v2 = models.position;
			v2.y = selections.y;
			models.position = v2;
			modelSelected = modelsToSelect[1];
			audio.PlayOneShot(somClick);
		}
		if (GUI.Button(new Rect(Screen.width - 110, Screen.height - 35, 100, 25), new GUIContent("Start","1"))) 
		{
			audio.PlayOneShot(somClick);
			Application.LoadLevel("Game");
		}
		if (GUI.Button(new Rect(Screen.width - 250, Screen.height - 35, 100, 25), new GUIContent("Back","1"))) 
		{
			audio.PlayOneShot(somClick);
			Application.LoadLevel("MainMenu");
		}
	// Checked only on Repaint, after every button has been drawn, so GUI.tooltip reflects this
	// frame's hovered control.
	if (Event.current.type == EventType.Repaint && lastAction != GUI.tooltip )
    {
            if (GUI.tooltip != string.Empty)
                audio.PlayOneShot(somHover);
        lastAction = GUI.tooltip;
    }
	}
	
	public virtual void Update (){
		// Fire1 exits only while the left mouse button is not held, so clicks on the GUI do not
		// also leave the screen.
		if ((Input.GetButton("Fire1") && !Input.GetMouseButton(0)) || Input.GetKeyDown("escape"))Application.LoadLevel("MainMenu");
		if (Input.GetButton("Fire3") || Input.GetKeyDown("return"))Application.LoadLevel("Game");
		
		// Both axis directions do the same swap: any height other than y goes to the first model,
		// and y goes to the second.
		if (Input.GetAxis("Horizontal") < -0.2 && buffer < Time.time){ 
			if (models.position.y == selections.y)
			{
			Vector3 v3 = models.position;
			v3.y = selections.x;
			models.position = v3;
			modelSelected = modelsToSelect[0];
			}
			else
			{
			Vector3 v2 = models.position;
			v2.y = selections.y;
			models.position = v2;
			modelSelected = modelsToSelect[1];
			}
			buffer = Time.time + 0.5f;
		}
		
		if (Input.GetAxis("Horizontal") > 0.2 && buffer < Time.time){ 
			if (models.position.y == selections.y)
			{
			Vector3 v3 = models.position;
			v3.y = selections.x;
			models.position = v3;
			modelSelected = modelsToSelect[0];
			}
			else
			{
			Vector3 v2 = models.position;
			v2.y = selections.y;
			models.position = v2;
			modelSelected = modelsToSelect[1];
			}
			buffer = Time.time + 0.5f;
		}
	}
}
