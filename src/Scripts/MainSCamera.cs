/*
 * Runs the main menu: it plays music on the persistent control object, loops four camera
 * animations, and turns mouse hover over a five-item menu image into a selection. OnGUI stores the
 * hovered item in OP each frame, and Update acts on a left click using that value, so clicks
 * outside the menu do nothing. Choosing either play item also sets GameType on the shared
 * GameControl.
 */
using UnityEngine;
using System;


[Serializable]
public class MainSCamera : MonoBehaviour
{
    private int setofAni;
    
    public Texture2D logo;
    
    public Texture2D fundo;
    
    public Texture2D Menu;
    
    private int OP;
    
    private int OP2;
    
    private AudioSource Music;
    
    public AudioClip musicClip;

    private GameControl GC;

    public AudioClip somHover;
    public AudioClip somClick;
    
    public virtual void Start()
    {
        // Without the object tagged pointsControl there is no music source or GameControl to use,
        // so the first scene is loaded instead.
        if (!GameObject.FindGameObjectWithTag("pointsControl"))
            Application.LoadLevel(0);
        else
        {
            setofAni = 0;
            OP = 0;
            OP2 = 0;
            Music = (AudioSource)GameObject.FindGameObjectWithTag("pointsControl").GetComponent("AudioSource");
            GC = (GameControl)GameObject.FindGameObjectWithTag("pointsControl").GetComponent("GameControl");
            // A clip named intro is left playing; any other clip is replaced by musicClip at full
            // volume.
            if (Music.clip.name != "intro")
            {
                Music.Stop();
                Music.volume = 1;
                Music.clip = musicClip;
                Music.Play();
            }
        }
    }
    
    public virtual void Update()
    {
        // Each time the current clip ends, the next of ANI to ANI4 is crossfaded in. After ANI4,
        // setofAni is set to -1 and the increment brings it back to 0.
        if (!animation.isPlaying)
        {
            if (setofAni == 0)
                animation.CrossFade("ANI");
            if (setofAni == 1)
                animation.CrossFade("ANI2");
            if (setofAni == 2)
                animation.CrossFade("ANI3");
            if (setofAni == 3)
            {
                animation.CrossFade("ANI4");
                setofAni = -1;
            }
            setofAni++;
        }
        if (Input.GetMouseButtonDown(0) && OP == 1)
        {
            GC.GameType = 0;
            audio.PlayOneShot(somClick);
            Application.LoadLevel("Selection");
        }
        if (Input.GetMouseButtonDown(0) && OP == 2)
        {
            GC.GameType = 1;
            audio.PlayOneShot(somClick);
            Application.LoadLevel("Selection");
        }
        if (Input.GetMouseButtonDown(0) && OP == 3)
        {
            audio.PlayOneShot(somClick);
            Application.LoadLevel("instructions");
        }
        if (Input.GetMouseButtonDown(0) && OP == 4)
        {
            audio.PlayOneShot(somClick);
            Application.LoadLevel("options");
        }
        if (Input.GetMouseButtonDown(0) && OP == 5)
        {
            audio.PlayOneShot(somClick);
            Application.LoadLevel("credits");
        }
    }
    
    public virtual void OnGUI()
    {
        // R1 is where the menu is drawn in GUI space, with y counted from the top. R12 sits 50
        // pixels higher because it is tested against Input.mousePosition, whose y counts from the
        // bottom; flipped, it lines up within two pixels with the drawn area.
        var YReal = ((Screen.height / 2) - 70);
        var R1 = new Rect(106, YReal, 185, 192);
        var R12 = new Rect(106, YReal - 50, 185, 192);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fundo);
        GUI.DrawTexture(new Rect(Screen.width - 430, 10, 413, 112), logo);
        GUI.BeginGroup(R1);
        // Menu holds six 185-pixel frames across 1110 pixels; frame OP is shown, with 0 meaning
        // nothing hovered.
        GUI.DrawTexture(new Rect(185 * -OP, 0, 1110, 192), Menu);
        GUI.EndGroup();
        // OP2 holds the last selection, so the hover sound plays once per change, including when
        // the cursor leaves.
        if (OP2 != OP)
        {
            audio.PlayOneShot(somHover);
            OP2 = OP;
        }
        if (R12.Contains(Input.mousePosition))
        {
            // mouse.y is the height above R12's bottom edge, so low values mean the lowest item.
            // On a 600-pixel screen, R12 starts at y 180, and a cursor at y 300 gives 120, which
            // selects item 2. A value exactly on a band edge such as 33, or above 187, leaves OP
            // unchanged.
            Vector2 mouse = Input.mousePosition - (Vector3)new Vector2(R12.x, R12.y);
            if (mouse.y < 33 && mouse.y > 0)
                
                {
                    OP = 5;
                }
            if (mouse.y < 72 && mouse.y > 33)
                
                {
                    OP = 4;
                }
            if (mouse.y < 107 && mouse.y > 72)
                
                {
                    OP = 3;
                }
            if (mouse.y < 146 && mouse.y > 107)
                
                {
                    OP = 2;
                }
            if (mouse.y < 187 && mouse.y > 146)
                
                {
                    OP = 1;
                }
        }
        else
            
        {
            // Leaving the area clears the selection, so Update ignores clicks.
            OP = 0;
        }
    }
}
