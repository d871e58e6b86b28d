/*
 * Draws a background with a Back button to MainMenu; when optionsSC is set, it also offers Music
 * and SFX toggles. The Music toggle flips mute on the AudioSource of the persistent pointsControl
 * object. The SFX toggle flips the static GameControl.Sfx, which the options screen copies into
 * its own AudioSource. Hovering a Back button plays a sound through the tooltip check at the end
 * of OnGUI.
 */
using UnityEngine;
using System;

[Serializable]
public class MenusBack : MonoBehaviour
{
    public Texture2D fundo;
    
    public GUISkin style;

    public AudioClip somHover;
    public AudioClip somClick;
    
    /// <summary>
    /// Tooltip seen at the last repaint; it starts empty, so the first hover counts as a change.
    /// </summary>
    private String lastAction;
    
    public bool optionsSC;
    
    public Texture2D[] onOff;
    
    private AudioSource Musics;

    private GameControl gameControl;
    
    public MenusBack()
    {
        lastAction = String.Empty;
    }
    
    public virtual void Start()
    {
        // Musics is fetched only on the options screen, which is also the only branch of OnGUI
        // that reads it.
        if (!GameObject.FindGameObjectWithTag("pointsControl"))
            Application.LoadLevel(0);
        else if (optionsSC)
        {
            Musics = (AudioSource)GameObject.FindGameObjectWithTag("pointsControl").GetComponent("AudioSource");
            gameControl = (GameControl)GameObject.FindGameObjectWithTag("pointsControl").GetComponent("GameControl");
        }
    }
    
    public virtual void OnGUI()
    {
        GUI.skin = style;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fundo);
        if (optionsSC)
        {
            GUI.Label(new Rect(45, 95, 150, 50), "Music");
            GUI.Label(new Rect(45, 180, 150, 50), "SFX");
            // onOff[1] is shown when muted and onOff[0] otherwise; a click inverts mute and plays
            // the click sound.
            if (GUI.Button(new Rect(45, 130, 110, 25), onOff[this.BooltoInt(Musics.mute)]))
                    if (Musics.mute)
                    {
                        audio.PlayOneShot(somClick);
                        Musics.mute = false;
            }
            else
            {
                audio.PlayOneShot(somClick);
                Musics.mute = true;
            }
            if (GUI.Button(new Rect(45, 214, 110, 25), onOff[this.BooltoInt(GameControl.Sfx)]))
                    if (GameControl.Sfx)
                    {
                        audio.PlayOneShot(somClick);
						GameControl.Sfx = false;
            }
            else
            {
                audio.PlayOneShot(somClick);
				GameControl.Sfx = true;
            }
        }
        if (!optionsSC)
        {
            if (GUI.Button(new Rect(Screen.width - 120, Screen.height - 35, 100, 25), new GUIContent("Back", "1")))
            {
                audio.PlayOneShot(somClick);
                Application.LoadLevel("MainMenu");
            }
        }
        else
        {
			// Copies the Sfx flag into this screen's mute on every GUI call, so a toggle takes
			// effect here at once.
			audio.mute = GameControl.Sfx;
            if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 85, 100, 25), new GUIContent("Back", "1")))
            {
                audio.PlayOneShot(somClick);
                Application.LoadLevel("MainMenu");
            }
        }
        // Checked only on Repaint, after the buttons above have set GUI.tooltip. The Back button's
        // tooltip "1" makes it non-empty while hovered, and lastAction limits the sound to one
        // play per change.
        if (Event.current.type == EventType.Repaint && lastAction != GUI.tooltip)
        {
            if (GUI.tooltip != String.Empty)
                audio.PlayOneShot(somHover);
            lastAction = GUI.tooltip;
        }
    }
    
    /// <summary>
    /// Maps true to 1 and false to 0 so the value can index onOff.
    /// </summary>
    public virtual int BooltoInt(bool a)
    {
        int z;
        if (a)
            z = 1;
        else
            z = 0;
        return z;
    }
}
